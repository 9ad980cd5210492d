/*
 * A horizontal bar meter with an outline and tick marks, drawn with FDrawingSprite lines. Update
 * turns current/max into a percentage, eases the drawn bar toward it and redraws it. With color
 * coding on, the outline, ticks and bar turn yellow at or below 50 percent and red at or below 20.
 * lastPercent keeps the drawn value between calls and also gates PlaySound.
 */
using UnityEngine;

public class UI_Meter : CRInfoObject{
	private int divisions;
	private FDrawingSprite outline;
	public string sound = "";
	private int soundPercent;
	protected WTPolygonSprite background;
	private FDrawingSprite[] lines;
	private FDrawingSprite meter;
	float lastPercent = -1000;
	bool useColors;
	Color originalColor;
	Color currentColor;
	
	public UI_Meter(float _width, float _height, int _divisions, Color color, bool colorCodePercent)
	{
		hasImage = true;
		width = _width;
		height = _height;
		divisions = _divisions;
		useColors = colorCodePercent;
		originalColor = color;
		currentColor = color;
		
		
		SetOutlineAndDivisions(color);
		
		hoverInfo = "";
		meter = new FDrawingSprite("ui_whiteblock");
		// The bar is a square-capped line at height/4 with thickness height/2, so it fills the
		// upper half of the box. It starts with zero length.
		meter.MoveTo(-width/2+2,height/4);
		meter.SetLineColor(color);
		meter.SetLineThickness(height/2);
		meter.SetLineCapStyle(FTDrawingCapStyle.SQUARE);
		meter.LineTo(-width/2+2,height/4);
		AddChild(meter);
		meter.sortZ = 2;
	}
	
	public void AddBG(){
		float w = width;
		float h = height;
		WTPolygonSprite bg = new WTPolygonSprite(new WTPolygonData(new Vector2[]{
			new Vector2(-w/2,h/2),
			new Vector2(w/2,h/2),
			new Vector2 (w/2,-h/2),
			new Vector2(-w/2,-h/2)
		}));
		bg.color = HexToColor(DBblack());
		AddChild(bg);
		bg.MoveToBack();
		background = bg;
	}
	
	/// <summary>
	/// Redraws the left, bottom and right edges, leaving the top open. The lines array is sized
	/// once from divisions. Tick i runs from the bottom to the middle at -width/2 +
	/// i*width/divisions, so width 100 with 4 divisions gives ticks at -50, -25, 0 and 25.
	/// </summary>
	public void SetOutlineAndDivisions(Color color){
	if (outline != null){
		outline.Clear();}
	else{
	outline = new FDrawingSprite("ui_whiteblock");
	AddChild(outline);}
				
			outline.MoveTo(-width/2,height/2);
			outline.SetLineColor(color);
			outline.SetLineThickness(1);
			outline.SetLineCapStyle(FTDrawingCapStyle.SQUARE);
			outline.LineTo(-width/2,-height/2);
			outline.LineTo(width/2,-height/2);
			outline.LineTo(width/2,height/2);
			outline.sortZ = 1.1f;
			
			if (lines == null){
				lines = new FDrawingSprite[divisions];}
			
			float increase = width/divisions;

			
			
		for (int i = 0; i<divisions; i++){
			
			if (lines[i] == null){
				lines[i] = new FDrawingSprite("ui_whiteblock");
				AddChild(lines[i]);}
			else{
			lines[i].Clear();}			
			
			
			lines[i].MoveTo(-width/2+i * increase, -height/2);
			lines[i].SetLineColor(color);
			lines[i].SetLineThickness(1);
			lines[i].SetLineCapStyle(FTDrawingCapStyle.SQUARE);
			lines[i].LineTo(-width/2+i*increase, 0);
			lines[i].sortZ = 1.1f;
		}
			
		}
	
	private void SetColors(Color newColor){
		SetOutlineAndDivisions(newColor);
		meter.SetLineColor(newColor);
		currentColor = newColor;
	}
	
	/// <summary>
	/// When max is 0 the bar and hover text are left unchanged. The hover text shows current
	/// rounded down to one decimal.
	/// </summary>
	public void Update(float current, float max){
	if (max == 0){
		return;}
	
	
		hoverInfo = ""+(Mathf.Floor(current*10)/10)+"/"+max;
		// percent is the scale factor, so current 30 with max 60 gives percentActual 50.
		float percent = (100/(max));
		float percentActual = current*percent;
		
		if (percentActual != lastPercent){
			
			// lastPercent is clamped into 0 to 100. Its starting value of -1000 becomes 0, so the
			// first draw eases up from empty.
			if (lastPercent < 0){
				lastPercent = 0;
			}
			else if (lastPercent > 100){
				lastPercent = 100;
			}
			float preformattedPercent = percentActual;
				// Each call moves at most 60*deltaTime percent and never passes the target. At 60
				// frames per second that is 1 percent per frame, so going from 0 to 50 takes about
				// 50 frames.
				if (Mathf.Abs(percentActual - lastPercent) >= (60 * Time.deltaTime)){
				if (percentActual > lastPercent){
					percentActual = (lastPercent+(60*Time.deltaTime));
					if (percentActual > 100){
						percentActual = 100;
					}
					else if (percentActual > preformattedPercent){
						percentActual = preformattedPercent;}
				}else if (percentActual < lastPercent){
					percentActual = lastPercent-(60*Time.deltaTime);
					if (percentActual < 0){
						percentActual = 0;
					}
					else if (percentActual < preformattedPercent){
						percentActual = preformattedPercent;}
				}
			

				}
				
					if (useColors){
						if (percentActual > 50){
							SetColors(originalColor);
						}else if (percentActual > 20){
							SetColors(HexToColor(DByellow()));
					}else{
						SetColors(HexToColor(DBred()));
						}}
						
				lastPercent = percentActual;

			// 0 to 100 percent maps onto width-4, which leaves a 2-unit margin on each side.
			float barWidth = (width-4)/100;
				meter.Clear();
				meter.SetLineColor(currentColor);
				meter.SetLineThickness(height/2);
				meter.SetLineCapStyle(FTDrawingCapStyle.SQUARE);
				meter.MoveTo(-width/2+2,height/4);
				meter.LineTo(-width/2+2+barWidth*percentActual,height/4);
	}
}
	
	/// <summary>
	/// Plays only after the drawn percent has risen at least 10 above the point of the last sound,
	/// and that point then moves to the current value. From 0, a reading of 12 plays and sets it to
	/// 12, so the next sound needs 22. A falling meter never lowers it.
	/// </summary>
	public void PlaySound(string newsound){
		if (newsound == ""){
			return;}
		if (lastPercent >= soundPercent+10){
			var im = newsound;
			soundPercent = (int)lastPercent;
			CRSoundManager.playSoundEffect(im);
		}
	}
}
