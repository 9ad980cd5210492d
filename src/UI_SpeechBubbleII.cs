/*
 * Shows a speech bubble that follows a parent object and types out text through a CRTextBox. The
 * constructor picks one of three bubble sprites from word lengths and word count, which sets how
 * many characters fit per line. Update tracks the parent's position, sets done when the parent is
 * detached or hidden, and hides the bubble after a countdown once the text has finished. The
 * bubble only raises done; it does not remove itself.
 */
using System;
using UnityEngine;
public class UI_SpeechBubbleII : CRobject
{
	public CRobject parent;
	private string originalText;
	private CRTextBox textBox;

	private float cooldown = 30;
	public Vector2 offset;
	private int maxtext;
	/// <summary>
	/// Assumed pixel width of one character, used for all line-width math.
	/// </summary>
	private int frontSize = 6;
	private int windowSize = 0;
	private int[] smallDimensions;
	private int[] bigDimensions;
	private int[] hugeDimensions;
	public bool done;
	public UI_SpeechBubbleII(string text)
	{
		originalText = text;
		smallDimensions = new int[2];
		smallDimensions[0] = 58;
		smallDimensions[1] = 24;
		bigDimensions = new int[2];
		bigDimensions[0] = 78;
		bigDimensions[1] = 24;
		hugeDimensions = new int[2];
		hugeDimensions[0] = 98;
		hugeDimensions[1] = 24;
		int str = 0;
		string[] textsplit = text.Split(new char[] {' '});
		// A word needs the big bubble at 10 or more characters (10 × 6 > 58) and the huge bubble
		// at 14 or more (14 × 6 > 78). Reaching huge stops the scan.
		for(int i = 0; i < textsplit.Length;i++)
		{
			
			if(textsplit[i].Length*frontSize > smallDimensions[0])
			{
				str = 1;
				
			}
			if(textsplit[i].Length*frontSize > bigDimensions[0])
			{
				str = 2;
				break;
			}
		}
		
		if(str > 0)
		{
			windowSize = str;
		}
		else
		{
			// With no long words, more than 10 words picks huge and 6 to 10 picks big. For
			// example, "Hello there" stays small.
			if(textsplit.Length > 10)
			{
				windowSize = 2;
			}
			else if(textsplit.Length > 5)
			{
				windowSize = 1;
			}
		}
		int maxTextWide = smallDimensions[0];
		if(windowSize == 0)
		{
			setSprite("talkbubble");
			
		}
		else if(windowSize == 1)
		{
			setSprite("bigtalkbubble");
			maxTextWide = bigDimensions[0];
		}
		else
		{
			setSprite("hugetalkbubble");
			windowSize = 2;
			maxTextWide = hugeDimensions[0];
		}
		// Integer division already truncates: 58/6 = 9, 78/6 = 13 and 98/6 = 16 characters per
		// line.
		maxtext = Mathf.FloorToInt(maxTextWide/frontSize);
		
		newMessage(text);
	}
	public void Clear()
	{
		RemoveAllChildren();
		RemoveFromContainer();
		smallDimensions = null;
		bigDimensions = null;
		hugeDimensions = null;
	}
	public void Update()
	{
		x = parent.x + offset.x;
		y = parent.y + offset.y;
		
		if(parent.container == null)
		{
			done = true;
		}
		// A bubble moved to a different container from its parent is also treated as finished.
		if(parent.container != container)
		{
			done = true;
		}
		if(done == false)
		{
			if(parent != null)
		{
			if(parent.isVisible == false && this.isVisible == true)
			{
				isVisible = false; 
				done = true;
			}
		}
		if(parent.container != null)
		{
			if(parent.container.isVisible == false && this.isVisible == true)
			{
				done =true;
			}
		}
		if(parent.container.container != null)
		{
			if(parent.container.container.isVisible == false && this.isVisible == true)
			{
				done =true;
			}
		}
		}
		textBox.update();
		if(!textBox.Completed())
		{
			if(isVisible == false)
			{
				isVisible = true;
			}
			// While text is still typing, the bubble stays visible and the linger timer is held at
			// 30.
			if(cooldown != 30)
			{
				cooldown = 30;
			}
		}
		else
		{
			// After typing ends, the timer drains by 0.1 × modspeed × deltaTime per call. If that
			// product is 1, the bubble lingers for 300 calls before hiding.
			cooldown -= 0.1f*SettingsManager.modspeed*Time.deltaTime;
			if(cooldown <= 0)
			{
				cooldown = 30;
				isVisible = false;
				done = true;
			}
		}
	}
	public bool isTalking()
	{
		if(!textBox.Completed())
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Each call creates and adds a fresh text box, and textBox refers to the newest one. Its
	/// position is computed from the bubble sprite's current width and height.
	/// </summary>
	public void newMessage(string datas)
	{
		textBox = new CRTextBox(1,3,maxtext,1,FLabelAlignment.Left,true);
		AddChild(textBox);
		textBox.middle = -1*((width/2)-1);
		setAbsoluteBaseSpritePositionIncontainter((width/2),height/2);
		textBox.top = height-4;
		textBox.x = width/2 + 1;
		textBox.NewMessage(datas);

	}
}
