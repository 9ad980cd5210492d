/*
 * Wraps one base FSprite in an FContainer and exposes setters for its element, color, shader,
 * scale, rotation and offset. The sprite stays null until setSprite or SetActualSprite, and most
 * members quietly return or give a default while it is null. width and height come from the sprite
 * and drive the centered bounding boxes and the edge-intersection test. adjX/adjY build up an
 * offset that only ADJboundingBox and GetAdjustedPosition read. Two geometry helpers compute frame
 * steps and interpolated points.
 */
using UnityEngine;

public class CRobject : FContainer
{
	public CRobject ()
	{
	}
	
	/// <summary>
	/// Copies the current spriteString, so call this after a sprite is set. The copy is a solid
	/// black silhouette at 40% alpha, sortZ 0 behind the base sprite (sortZ 1), shifted 2 units
	/// down.
	/// </summary>
	public void AddShadow()
	{
		shadow = new CRobject();
		shadow.setSprite(spriteString);
		shadow.setShader(FShader.SolidColored);
		shadow.setColor(Color.black);
		shadow.alpha = .4f;
		AddChild(shadow);
		shadow.sortZ = 0;
		shadow.MoveToBack();
		shadow.y-=2;
	}
	
	private CRobject shadow;
	
	protected string spriteString = "";
	public TMXobject tmxobject;
	private FSprite sprite;
	
	public float width;
	public float height;
	protected float movedX;
	protected float movedY;
	protected float adjX;
	protected float adjY;
	
	public bool hasImage;
	protected FSprite[] outlineSprites;

	/// <summary>
	/// Removes any earlier base sprite before building the new one. Size is taken from the new
	/// sprite, and sortZ 1 keeps it above a shadow.
	/// </summary>
	public void setSprite(string str) {
		if (sprite != null) { RemoveChild(sprite); }
		sprite = new FSprite(str);
		spriteString = str;
		width = sprite.width;
		height = sprite.height;
		if (sprite.container != this) { AddChild(sprite); }
	
	  	sprite.sortZ = 1;
		
		hasImage = true;
	}

	/// <summary>
	/// direction is a target point, not a vector, and spd is units per second. Example: start
	/// (0,0), target (3,4), spd 10, deltaTime 0.1 gives cos 0.6 and sin 0.8, so the result is (0.6,
	/// 0.8).
	/// </summary>
	public static Vector2 StraightLineGetVector(Vector2 start, Vector2 direction, float spd) {
		//getVector
		Vector2 ret = start;
		
		float rad = Mathf.Atan2( (direction.y-start.y), (direction.x-start.x) );
		
		float vel_x = Mathf.Cos(rad) * spd;
		float vel_y = Mathf.Sin(rad) * spd;
		
		ret.x += vel_x * Time.deltaTime;
		ret.y += vel_y * Time.deltaTime;
		
		return ret;
	}
	
	/// <summary>
	/// Moves t times the segment length from p0 toward p1. From (0,0) to (4,0) with t 0.5 the
	/// result is (2,0). t is not clamped, so values above 1 go past p1. A zero-length segment
	/// returns p0.
	/// </summary>
	public Vector2 IntermediatePoint(Vector2 p0, Vector2 p1, float t)
    {
    	Vector2 v = p1-p0;
		float d = v.magnitude;
		
		if (d == 0) { return(p0); }
		
		//Normalize
		Vector2 u = v/d;
		
		return p0 + u*(d*t);
    }
	
	/// <summary>
	/// Applies the same value to red, green and blue, giving a gray tint. The three-argument Color
	/// keeps alpha at 1.
	/// </summary>
	public void SetGamma(float f)
	{
		if (sprite == null) { return; }
		Color pix = new Color(f,f,f);
		setColor(pix);
	}
	
	protected void SetActualSprite(FSprite s) {
		sprite = s;
		hasImage = true;
		s.sortZ = 1;
	}
	
	/// <summary>
	/// The old sprite is detached but the new one is not added as a child here. spriteString is set
	/// from the sprite's ToString, not from an element name.
	/// </summary>
	public void ReplaceSpriteWithAnotherSprite(FSprite s)
	{
		if (sprite != null) { RemoveChild(sprite); }
		sprite = s;
		width = s.width;
		height = s.height;
		spriteString = s.ToString();
		hasImage = true;
	}
	
	public FShader GetShader()
	{
		if (sprite != null) {
			return sprite.shader;
		} else {
			return FShader.defaultShader;
		}
	}
	
	public void setShader(FShader shader) {
		if (sprite != null) {
			sprite.shader = shader;
		}

	}
	
	public bool HasSprite() {
		if (sprite == null) { return false; }
		return true;
	}
	
	public void SetSpriteString(string str) {
		spriteString = str;
	}
	public string getSpriteString() {
		return spriteString;
	}
	
	/// <summary>
	/// Detaches every child and then removes this object from its parent.
	/// </summary>
	public void dealloc() { //I'm not going to do anything in terms of actual deallocation. Seems pointless.
		RemoveAllChildren();
		RemoveFromContainer();
	}
	
	/// <summary>
	/// Swaps the atlas element in place, keeping position, rotation and scale. The new name is
	/// copied to up to four outline sprites, so a non-null outlineSprites needs at least four
	/// slots.
	/// </summary>
	public void setElement(FAtlasElement element)
	{
		if (sprite == null) { return; }
		sprite.element = element;
		sprite.Redraw(false, false);
		spriteString = element.name;
		
		for (int i=0;i<4;i++) {
			if (outlineSprites != null && outlineSprites[i]!=null) {
				outlineSprites[i].SetElementByName(spriteString);
			}	
		}
	}
	public void setElement(string str) {
		if (sprite == null) { return; }
		FAtlasElement ele = Futile.atlasManager.GetElementWithName(str);
		sprite.element = ele;
		sprite.Redraw(false, false);
		spriteString = ele.name;
		
		for (int i=0;i<4;i++) {
			if (outlineSprites != null && outlineSprites[i]!=null) {
				outlineSprites[i].SetElementByName(spriteString);
			}
		}
	}
	
	/// <summary>
	/// Returns the offset built up by setAdjustedBaseSpritePositionContainer, which never moves the
	/// sprite itself.
	/// </summary>
	public Vector2 GetAdjustedPosition()
	{
		return new Vector2(adjX,adjY);
	}
	
	public float GetBaseRotation() {
		if (sprite == null) { return 0; }
		return sprite.rotation;
	}
	
	public void setBaseRotation(float rot) {
		if (sprite == null) { return; }
		if (rot != sprite.rotation) { sprite.rotation = rot; }
	}
	
	public FAtlasElement getElement()
	{
		if (sprite == null) { return null; }
		return sprite.element;
	}
	
	public void setIsVisible(bool visible) {
		if (sprite != null) { if (visible) { sprite.isVisible = true; } else { sprite.isVisible = false; } }
	}
	
	public void setColor(Color color) {
		if (sprite != null) { sprite.color = color; }
	}
	public Color currentColor() {
		if (sprite == null) { return Color.white; }
		return sprite.color;
	}
	
	public void setAdjustedBaseSpritePositionContainer(float mx, float my)
	{
		adjX+=mx;
		adjY+=my;
	}
	
	/// <summary>
	/// movedX/movedY record where the sprite sits inside this container after an absolute or
	/// relative move.
	/// </summary>
	public void setAbsoluteBaseSpritePositionIncontainter(float mx, float my)
	{
		if (sprite != null) {
			sprite.x = mx;
			sprite.y = my;
			movedX = sprite.x;
			movedY = sprite.y;
		}
	}	
	
	public void manuallyMoveBaseSpriteInContainer(float mx, float my) {
		if (sprite == null) { return; }
		sprite.x += mx;
		sprite.y += my;
		movedX = sprite.x;
		movedY = sprite.y;
	}
	
	public float getBaseAlpha() {
		if (sprite == null) { return 0; }
		return sprite.alpha;
	}
	
	public void setBaseAlpha(float a) {
		if (sprite == null) { return; }
		sprite.alpha = a;
	}
	
	/// <summary>
	/// Toggles between 1 and -1. Any other scale, such as 2, becomes 1.
	/// </summary>
	public void flipScaleX()
	{
		if (sprite == null) { return; }
		if (sprite.scaleX == 1) { 
			sprite.scaleX = -1;
		}
		else {
			sprite.scaleX = 1;
		}
	}
	
	public void flipScaleY()
	{
		if (sprite == null) { return; }
		if (sprite.scaleY == 1) { 
			sprite.scaleY = -1;
		}
		else {
			sprite.scaleY = 1;
		}
	}
	
	public void setScaleX(int sxc)
	{
		if (sprite == null) { return; }
		sprite.scaleX = sxc;
	}
	
	public void setScaleY(int sxc)
	{
		if (sprite == null) { return; }
		sprite.scaleY = sxc;
	}
	
	public Vector2 position() {
		return new Vector2(x,y);
	}
	
	/// <summary>
	/// Tests the segment against the right, left, top and bottom edges of the box centered on
	/// (x,y). A segment lying wholly inside the box crosses no edge and returns false.
	/// </summary>
	public bool gotLineIntersection(Vector2 start, Vector2 end)
	{
		if (VectorUtils.SegmentsIntersect(start, end, new Vector2(x+width/2, y+height/2), new Vector2(x+width/2, y-height/2))) { 
			return true;
		} else if(VectorUtils.SegmentsIntersect(start, end, new Vector2(x-width/2, y+height/2), new Vector2(x-width/2, y-height/2))) { 
			return true;
		} else if(VectorUtils.SegmentsIntersect(start, end, new Vector2(x-width/2, y+height/2), new Vector2(x+width/2, y+height/2))) {
			return true;
		} else if(VectorUtils.SegmentsIntersect(start, end, new Vector2(x-width/2, y-height/2), new Vector2(x+width/2, y-height/2))) {
			return true;
		} else {
			return false;
		}
	}
	
	/// <summary>
	/// Same box as boundingBox, shifted by adjX/adjY.
	/// </summary>
	public Rect ADJboundingBox()
	{
		return new Rect(x-(width/2) + adjX, y-(height/2) + adjY, width, height);
	}
	
	/// <summary>
	/// Rect is anchored at the lower-left corner of a box centered on (x,y). Example: at (100,50)
	/// with size 32x16 the result is Rect(84,42,32,16).
	/// </summary>
	public Rect boundingBox()
	{
		return new Rect(x-(width/2), y-(height/2), width, height);
	}

}
