/*
 * Draws a draggable window box from polygon and line sprites. SetupUIBox or SetupUIBoxMechanic
 * builds the body, and AddTitle then places the title label and the dotted filler around it.
 * HandleDrag and the other Handle and Update methods read Time.deltaTime and per-frame mouse
 * input, so each call advances them by one frame. The static fields currentBox, dragginABox and
 * dragLock are shared by every box: currentBox is the front window, whose area blocks clicks on
 * the others, and dragginABox lets only one box start a drag at a time. The sortZ values 100 to
 * 105 decide which box draws in front.
 */
using System;
using UnityEngine;
using RXR;

public class UIBox:CRobject
{
/// <summary>
/// When true, HandleMouseMovements draws its own cursor sprite, mymouse, while the mouse is over
/// the box; basecursor keeps that sprite's first element so it can be put back.
/// </summary>
protected bool uniqueMouse = false;
protected CRobject mymouse = null;
protected FAtlasElement basecursor;
protected Rect adjustedClickBounds;
/// <summary>
/// A second object whose bounds can also start a drag of this box, and which blocks clicks on other
/// boxes while this box is currentBox.
/// </summary>
protected CRobject secondaryDragger;

/// <summary>
/// Target of the slide done by HandleInitialMovement; origin is only used to tell which way each
/// axis is moving, so overshoot can be clamped.
/// </summary>
public Vector2 desiredPosition;
public Vector2 origin;
/// <summary>
/// When true, the layering methods change no sortZ at all, and that includes lowering the sortZ of
/// whichever box was current before.
/// </summary>
protected bool PROTECTSORTZVALUE = false;
public bool initialMovement = false;

/// <summary>
/// Holds the frame bars, flourishes and corners built by SetupUIBoxMechanic, either as a child of
/// this box or directly on the stage.
/// </summary>
public CRobject fullFrame;

/// <summary>
/// ac is the filled background; the outline fields are line sprites that SwapBoxColor redraws;
/// highlight is an outline whose alpha FlashHighlight raises and UpdateHighlight fades.
/// </summary>
protected WTPolygonSprite ac;
protected FDrawingSprite blueoutlineOne;
protected FDrawingSprite blueoutlineTwo;
protected FDrawingSprite blackoutline;
protected FDrawingSprite highlight;
protected WTPolygonSprite title;

/// <summary>
/// Parts of the close control; the bounds of xOut are what XCheck tests for a click.
/// </summary>
protected WTPolygonSprite xButton;
protected CRobject xOut;
private FDrawingSprite xDivider;
/// <summary>
/// Filler sprites along the title bar, built by AddDots; entries stay null where a dot was skipped.
/// </summary>
FSprite[] dots;


private FLabel titleLabel;
private Vector2 titlePoint;

/// <summary>
/// Records the colour SwapBoxColor last drew, so HandleHighlight redraws only when the wanted
/// colour differs.
/// </summary>
Color currentVisibleColor;
Color highLightcolor;
Color originalColor;
bool highlights = false;
/// <summary>
/// dragStart and startPos hold the mouse and box positions at the press, and each dragged frame
/// moves the box by the mouse's offset from dragStart.
/// </summary>
public bool dragging = false;
Vector2 dragStart;
Vector2 startPos;

/// <summary>
/// Set to true by XCheck when the close mark is clicked.
/// </summary>
protected bool XButtonClicked;

/// <summary>
/// Target for UpdateScale, which only ever grows scaleY toward it.
/// </summary>
public float desiredScaleY =  1;
/// <summary>
/// Shared by all boxes: dragginABox is true while any box is being dragged, and dragLock, once
/// XCheck reports a close click, makes later presses in HandleDrag return before layering or
/// dragging.
/// </summary>
public static bool dragginABox = false;
public static bool dragLock = false;
public static UIBox currentBox = null;

public UIBox()
{
// Constructing any box clears the shared drag flag.
dragginABox = false;
}

public void HandleMouseMovements()
{
	// Does nothing unless uniqueMouse is set. The hit test uses the container's mouse position,
	// like every boundingBox test in this class, while the cursor sprite is a child and is placed
	// from the box-local position gm.
	if(uniqueMouse == true)
	{
		
	Vector2 gm = GetLocalMousePosition();
    if(boundingBox().Contains(container.GetLocalMousePosition()))
    {

        // The cursor sprite is created lazily on the first hover and is drawn above the other
        // children with sortZ 100.
        if(mymouse == null)
        {
        mymouse = new CRobject();
        mymouse.setSprite("altarrow");
		basecursor = mymouse.getElement();
        AddChild(mymouse);
		mymouse.sortZ = 100;
        }
        else if(mymouse.isVisible == false)
        {
        mymouse.isVisible = true;
        }

        // Offsetting by half the sprite's size puts its corner, rather than its centre, at the
        // mouse point.
        mymouse.x = gm.x + (mymouse.width/2);
        mymouse.y = gm.y - (mymouse.height/2);

        // Shows the saved base element while the system cursor is visible, and otherwise copies
        // whatever element MouseManager currently uses.
        if(MouseManager.IsShowingCursor() == true && mymouse.getElement() != basecursor)
        {
        mymouse.setElement(basecursor);
        }
        else if(MouseManager.IsShowingCursor() == false && mymouse.getElement() != MouseManager.GetCursorElement())
        {
        mymouse.setElement(MouseManager.GetCursorElement());
        }
    }
    else if(mymouse != null)
    {
        if(mymouse.isVisible == true)
        {
        mymouse.isVisible = false;
        }
    }
	}
}

public void HandleInitialMovement()
{
	// Each call steps toward desiredPosition at 300 * 20 units per step via StraightLineGetVector.
	// Once the step lands within 3 units, or the box already is within 3 units, it snaps to the
	// target and ends the slide.
	if(initialMovement == true && desiredPosition != GetPosition())
	{
		Vector2 gp = GetPosition();
        Vector2 newpos = StraightLineGetVector(GetPosition(), desiredPosition, 300.0f * 20);
        if(Vector2.Distance(newpos, desiredPosition) <= 3.0f || Vector2.Distance(GetPosition(), desiredPosition) <= 3.0f)
        {
        newpos = desiredPosition;
        initialMovement = false;
        }
		else
		{
			// Clamps each axis so a large step can't pass the target. For example, with origin.x
			// 0, desiredPosition.x 100 and newpos.x 120, x becomes 100. When origin and target are
			// equal on an axis, that axis is not clamped.
			if(origin.x > desiredPosition.x)
			{
				if(newpos.x < desiredPosition.x)
				{
				newpos.x = desiredPosition.x;	
				}
			}
			else if(origin.x < desiredPosition.x)
			{
				if(newpos.x > desiredPosition.x)
				{
				newpos.x = desiredPosition.x;	
				}
			}
			if(origin.y > desiredPosition.y)
			{
				if(newpos.y < desiredPosition.y)
				{
				newpos.y = desiredPosition.y;	
				}
			}
			else if(origin.y < desiredPosition.y)
			{
				if(newpos.y > desiredPosition.y)
				{
				newpos.y = desiredPosition.y;	
				}
			}
			
		}
		
		
		SetPosition(newpos);
	}
	else if(initialMovement == true)
	{
	// Already at the target, so the slide just ends.
	initialMovement = false;
	}
}

/// <summary>
/// Requires SetupUIBox to have run first, since ac and blueoutlineOne are used without null checks.
/// </summary>
public void HideBox()
{
	ac.isVisible = false;
	blueoutlineOne.isVisible = false;
	if(blueoutlineTwo != null)
	{
		blueoutlineTwo.isVisible = false;
	}
	if(blackoutline != null)
	{
		blackoutline.isVisible = false;
	}
	if(title != null)
	{
		title.isVisible = false;
	}
	if(xButton != null)
	{
		xButton.isVisible = false;
	}
}

public void UpdateScale()
{
	// Grows scaleY by 6 per second, capped at desiredScaleY. At 60 frames per second, a box
	// growing from 0 to 1 gains about 0.1 per frame and finishes in about 10 frames.
	if(scaleY < desiredScaleY)
	{
		scaleY += Time.deltaTime*6.0f;
		if(scaleY > desiredScaleY)
		{
		scaleY = desiredScaleY;
		}
	}
}

public bool HasTitleBar()
{
	if(title != null)
	{
		return true;
	}
	return false;
}

public bool IsMainWindow()
{
	if(currentBox == this)
	{
		return true;
	}
	return false;
}

public void HandleHighlight()
{
    // Active only after SetHightlightable. SwapBoxColor rebuilds every outline and the title bar,
    // so the colour check keeps that from happening every frame.
    if(highlights == true)
    {
        if(container != null && boundingBox().Contains(container.GetLocalMousePosition()))
        {
            if(currentVisibleColor != highLightcolor)
            {
                SwapBoxColor(highLightcolor);
            }
        }
        else
        {
            if(currentVisibleColor != originalColor)
            {
                SwapBoxColor(originalColor);
            }
        }
    }
}

public void FlashHighlight()
{
if(highlight != null)
    {
    // Shows the highlight outline at full strength; UpdateHighlight then lowers alpha by 0.1 *
    // modspeed per second.
    highlight.alpha = 1.0f;
    }
}

public void UpdateHighlight()
{
if(highlight != null)
    {
    highlight.alpha -= 0.1f*SettingsManager.modspeed*Time.deltaTime;
    }
}

public bool Clickable()
{
// Returns false only when another box is currentBox and the mouse is over that box or over its
// secondaryDragger. With no current box, or when this box is current, it returns true.
if(currentBox != null)
	{
		if(currentBox != this)
		{
			if(currentBox.container != null)
			{
				if(currentBox.boundingBox().Contains(currentBox.container.GetLocalMousePosition()))
				{
				return false;
				}
			}
			if(currentBox.container != null)
			{
				if(currentBox.secondaryDragger != null)
				{
				if(currentBox.secondaryDragger.boundingBox().Contains(currentBox.container.GetLocalMousePosition()))
					{
					return false;
					}
				}
			}
		}
	}
return true;
}

public bool XCheck()
{
    // Close clicks are ignored while an item is held or pending, or while a yes/no prompt is open.
    if(UIItemSlot.HasEntry() == true || UIItemSlot.GetHeldItem() != null)
    {
    return false;
    }

    if(UI_Yesno.Active() == true)
    {
    return false;
    }

    // Fires on left-button release, not on press. The mouse must be over this box and over the
    // close mark, tested in the close mark's own container space. The click is then marked used
    // through MouseManager.
    if(Input.GetMouseButtonUp(0) && Clickable())
    {
    
    if(container != null)
    {
        if(boundingBox().Contains(container.GetLocalMousePosition()))
        {
            if(xOut != null)
            {
                if(xOut.boundingBox().Contains(xOut.container.GetLocalMousePosition()))
                {
                XButtonClicked = true;
                MouseManager.registerLeftUsed();
                
                return true;
                }
            }
        }
    }
    
    }

return false;
}

public void SetHightlightable(Color newhightlightColor)
{
// Turns on hover colour swapping in HandleHighlight; the normal colour comes from originalColor.
highLightcolor = newhightlightColor;
highlights = true;
}


public void ManualFirstLayer()
{
    // Brings this box forward: the old current box drops to sortZ 101 and this one rises to 102.
    // Calling it on the box that is already current changes nothing.
    if(currentBox != this)
    {
        if(currentBox != null)
        {
        	if(PROTECTSORTZVALUE == false)
			{
            currentBox.sortZ = 101;
			}
        }
        if(PROTECTSORTZVALUE == false)
		{
		sortZ = 102;
		}
    
    currentBox = this;
    }
}

public void LoadCheck()
{
    // Clamps the centre so the whole box lies within a screen whose origin is its centre. For
    // example, with halfWidth 320 and width 200, x can be at most 220. The clamp uses x and y
    // directly, so it only matches the screen when the parent isn't offset.
    if(x > Futile.screen.halfWidth - (width/2))
    {
    x = (Futile.screen.halfWidth - (width/2));
    }
    else if(x < (- Futile.screen.halfWidth) + (width/2))
    {
    x = (- Futile.screen.halfWidth) + (width/2);
    }

    if(y > Futile.screen.halfHeight - (height/2))
    {
    y = Futile.screen.halfHeight - (height/2);
	Debug.Log("too high");
    }
    else if(y < (- Futile.screen.halfHeight) + (height/2))
    {
    y = (- Futile.screen.halfHeight) + (height/2);
    }
}


public void AdjustHeightCAREFUL(int amt)
{
// Changes only the stored height; sprites already drawn keep their old size until something
// redraws them.
height += amt;
}
public void HandleDrag()
{
    // Skips all input while HandleInitialMovement is still sliding the box in.
    if(container == null || initialMovement == true)
    {
    return;
    }

HandleMouseMovements();

    // Converts the position to stage space to test the top edge. For example, with halfHeight 240
    // and height 100, a pos.y of 200 is above the limit of 190, so it moves down by 10 and the
    // position is converted back into the container's space.
    Vector2 pos = Futile.stage.OtherToLocal(this.container, GetPosition());

    if(pos.y > Futile.screen.halfHeight - (height/2))
    {
    float vexamt = pos.y - (Futile.screen.halfHeight - (height/2));
    pos.y -= vexamt;
    Vector2 newcont = container.OtherToLocal(Futile.stage, pos);
    SetPosition(newcont);
    }


    // The drag handle is the top 10 units of the box, in the container's coordinates.
    Rect titleBar = new Rect(x -width/2, y + height/2 - 10, width, 10); 

    // The close check runs first, so a close click sets dragLock and a drag never starts from it.
    if(XCheck() == true)
    {
    dragLock = true;
    }
    else
    {
        if(Input.GetMouseButtonDown(0))
        {
        Rect hitBox = boundingBox();

            // A press counts if it lands on the box or on secondaryDragger, and only if no other
            // front box covers the mouse (Clickable).
            bool fcont = false;
            if(container != null && hitBox.Contains(container.GetLocalMousePosition()))
            {
            fcont = true;
            }
            else if(secondaryDragger != null && secondaryDragger.container != null)
            {
                if(secondaryDragger.boundingBox().Contains(secondaryDragger.container.GetLocalMousePosition()))
                {
                fcont = true;
                }
            }
            
            if(container != null && fcont == true && Clickable() == true)
            {
            if(dragLock == true)
            {
            return;
            }

            // Layering on press: the old current box drops to sortZ 101, this box goes to 105 and
            // becomes currentBox, so the next Clickable calls on other boxes see it as the front
            // window.
            bool behindFirstLayerAlready = false;
            if(currentBox != this)
			{
				if(currentBox != null)
				{
					if(currentBox.container != null)
					{
						if(currentBox.boundingBox().Contains(currentBox.container.GetLocalMousePosition()))
						{
						behindFirstLayerAlready = true;
						}
					}
					if(currentBox.container != null)
					{
						if(currentBox.secondaryDragger != null)
						{
						if(currentBox.secondaryDragger.boundingBox().Contains(currentBox.container.GetLocalMousePosition()))
							{
							behindFirstLayerAlready = true;
							}
						}
					}
					if(behindFirstLayerAlready == false)
					{
					if(PROTECTSORTZVALUE == false)
					{
						currentBox.sortZ = 101;
					}
					}
				}
				

				if(behindFirstLayerAlready == false)
				{
					
					if(currentBox != null)
					{
						if(PROTECTSORTZVALUE == false)
						{
							currentBox.sortZ = 101;
						}
					}
					if(PROTECTSORTZVALUE == false)
					{
						sortZ = 105;
					}
				currentBox = this;
				}
			}

            // A drag can start from secondaryDragger only when the press is outside the box
            // itself; inside the box, only the title strip below starts a drag. Either way, the
            // shared flag stops a second box from starting a drag at the same time.
            if(secondaryDragger != null)
            {
                if(secondaryDragger.boundingBox().Contains(secondaryDragger.container.GetLocalMousePosition()))
                {
                    if(hitBox.Contains(container.GetLocalMousePosition()) == false)
                    {
                        if(dragging == false && dragginABox == false)
                        {
                        MouseManager.registerLeftUsed();
                        dragging = true;
                        dragStart = container.GetLocalMousePosition();
                        startPos = GetPosition();
                        dragginABox = true;
                        }
                    }
                }
            }
            
            if(titleBar.Contains(container.GetLocalMousePosition()) == true)
            {
                if(dragging == false && dragginABox == false)
                {
                MouseManager.registerLeftUsed();
                dragging = true;
                dragStart = container.GetLocalMousePosition();
                startPos = GetPosition();
                dragginABox = true;
                }
            }
            
            
				
            

            }
        }
        else if(Input.GetMouseButton(0) && dragging == true)
        {
            MouseManager.registerLeftUsed();
            // New centre = startPos + (mouse - dragStart). For example, startPos (0,0), dragStart
            // (10,10) and mouse (40,-5) give (30,-15).
            Vector2 newDraggedPos = container.GetLocalMousePosition();

            newDraggedPos.x -= dragStart.x;
            newDraggedPos.y -= dragStart.y;

            dragginABox = true;

            MouseManager.registerLeftUsed();

            float isx = startPos.x + newDraggedPos.x;
            float isy = startPos.y + newDraggedPos.y;

            // The centre may reach the left and right screen edges. The top edge is kept 10 units
            // below the screen top: with halfHeight 240 and height 100, isy can be at most 180.
            // Flooring keeps the box on whole units.
            if(isx > Futile.screen.halfWidth)
            {
            isx = Futile.screen.halfWidth;
            }
            else if(isx < -Futile.screen.halfWidth)
            {
            isx = -Futile.screen.halfWidth;
            }

            if((isy + height/2) > (Futile.screen.halfHeight - 10))
            {
            isy = (Futile.screen.halfHeight - height/2 - 10);
            }
            else if(isy < -Futile.screen.halfHeight)
            {
            isy = -Futile.screen.halfHeight;
            }

            x = Mathf.Floor(isx);
            y = Mathf.Floor(isy);
        }
        else
        {
            // On release, both this box's drag and the shared flag end, so any box can start the
            // next drag.
            if(dragging == true)
            {
            dragging = false;
            dragginABox = false;
            }
        }
    }
}

public void SetAsCurrentBox()
{
	// Same as the layering in HandleDrag, except that the old current box drops to 100 instead of
	// 101.
	if(currentBox != null)
	{
		if(PROTECTSORTZVALUE == false)
		{
			currentBox.sortZ = 100;
		}
	}
	currentBox = this;
	if(PROTECTSORTZVALUE == false)
	{
		sortZ = 105;
	}
}

public void SetOriginalColor(Color color)
{
	originalColor = color;
}
public void SwapBoxColor(Color color)
{
	// Redraws the blue outlines in the new colour, 1.5 and 3.5 units inside the edges, from the
	// current width and height. It needs blueoutlineOne to exist.
	currentVisibleColor = color;
	float w = width;
	float h = height;

	Vector2[] co = new Vector2[] {
	new Vector2(-w/2, h/2),
	new Vector2(w/2,  h/2),
	new Vector2(w/2, -h/2),
	new Vector2(-w/2, -h/2)
	};
	
	blueoutlineOne.Clear();
	blueoutlineOne.MoveTo(co[0].x + 1.5f, co[0].y + -1.5f);
	blueoutlineOne.SetLineColor(color);
	blueoutlineOne.SetLineThickness(1f);
	blueoutlineOne.LineTo(co[1].x + -1.5f, co[1].y + -1.5f);
	blueoutlineOne.LineTo(co[2].x + -1.5f, co[2].y + 1.5f);
	blueoutlineOne.LineTo(co[3].x + 1.5f, co[3].y + 1.5f);
    blueoutlineOne.LineTo(co[0].x + 1.5f, co[0].y + -1.5f);
	blueoutlineOne.sortZ = 1.2f;
    blueoutlineOne.MoveToFront();

	if(blueoutlineTwo != null)
	{
		blueoutlineTwo.Clear();
		blueoutlineTwo.MoveTo(co[0].x + 3.5f, co[0].y + -3.5f);
		blueoutlineTwo.SetLineColor(color);
		blueoutlineTwo.SetLineThickness(1f);
        blueoutlineTwo.SetLineCapStyle(FTDrawingCapStyle.SQUARE);
		blueoutlineTwo.LineTo(co[1].x + -3.5f, co[1].y + -3.5f);
		blueoutlineTwo.LineTo(co[2].x + -3.5f, co[2].y + 3.5f);
		blueoutlineTwo.LineTo(co[3].x + 3.5f, co[3].y + 3.5f);
        blueoutlineTwo.LineTo(co[0].x + 3.5f, co[0].y + -3.5f);
		blueoutlineTwo.sortZ = 1.2f;
        blueoutlineTwo.MoveToFront();
	}

	// The title bar is replaced with a new polygon in the new colour. Its geometry matches
	// SetupUIBox: for width 100 and height 60, w and h become 98 and 58, the bar spans y 29 down
	// to 20, and titlePoint is (0,25).
	if(HasTitleBar() == true)
	{
		w -= 2;
		h -= 2;
		Vector2[] three = new Vector2[] {
		new Vector2(-w/2, h/2),
		new Vector2(w/2,  h/2),
		new Vector2(w/2, h/2 - 9),
		new Vector2(-w/2, h/2 - 9)
		};
		

		title.RemoveFromContainer();
		title = null;
		title = new WTPolygonSprite(new WTPolygonData(three));
		title.color = color;
		AddChild(title);
		title.sortZ = 1.3f;

		titlePoint = new Vector2(0, h/2 - 4);

		// When a close button exists, the divider, square and close mark are rebuilt so they sit
		// after the new title bar, with the close mark in the new colour.
		if(xButton != null)
		{
			xButton.RemoveFromContainer();
			xButton = null;
			if(xDivider != null)
			{
				xDivider.RemoveFromContainer();
			}
			if(xOut != null)
			{
				xOut.RemoveFromContainer();
			}
			FDrawingSprite draw = new FDrawingSprite("ui_whiteblock");
			draw.MoveTo(three[0].x + 8.5f, three[0].y);
			draw.SetLineColor(HexToColor(DBblack()));
			draw.SetLineThickness(1f);
			draw.SetLineCapStyle(FTDrawingCapStyle.SQUARE);
			draw.LineTo(three[0].x + 8.5f, three[0].y - 9);
			AddChild(draw);
			draw.sortZ = 1.35f;
			xDivider = draw;

			three = new Vector2[] {
			new Vector2(-w/2 + 1, h/2 - 1),
			new Vector2(-w/2 + 7,  h/2 - 1),
			new Vector2(-w/2 + 7, h/2 - 7),
			new Vector2(-w/2 + 1, h/2 - 7)
			};
			xButton = new WTPolygonSprite(new WTPolygonData(three));
			xButton.color = HexToColor(DBblack());
			AddChild(xButton);
			xButton.sortZ = 1.4f;

			xOut = new CRobject();
			xOut.setSprite("ui_whitex");
			xOut.setColor(color);
			xOut.x = -w/2 + 4;
			xOut.y = h/2 - 4;
			AddChild(xOut);
			xOut.sortZ = 1.45f;
		}
	}
}

public void SwapHighlightToRed()
{
	// Replaces any existing highlight with a red one at the same 3.5 inset, starting invisible
	// until FlashHighlight. The title bar is then moved to the front so it comes after the new
	// outline in child order.
	if(highlight != null)
	{
	highlight.Clear();
	highlight.RemoveFromContainer();
	highlight = null;
	}

    Vector2[] two = new Vector2[] {
	new Vector2(-width/2, height/2),
	new Vector2(width/2,  height/2),
	new Vector2(width/2, -height/2),
	new Vector2(-width/2, -height/2)
	};
	
	highlight = new FDrawingSprite("ui_whiteblock");
	highlight.MoveTo(two[0].x + 3.5f, two[0].y + -3.5f);
	highlight.SetLineColor(HexToColor(DBred()));
	highlight.SetLineThickness(1f);
    highlight.SetLineCapStyle(FTDrawingCapStyle.SQUARE);
	highlight.LineTo(two[1].x + -3.5f, two[1].y + -3.5f);
	highlight.LineTo(two[2].x + -3.5f, two[2].y + 3.5f);
	highlight.LineTo(two[3].x + 3.5f, two[3].y + 3.5f);
    highlight.LineTo(two[0].x + 3.5f, two[0].y + -3.5f);
    
	AddChild(highlight);
	highlight.sortZ = 1.3f;
    highlight.alpha = 0;

    if(title != null)
    {
    title.MoveToFront();
    }
}

public void SetupUIBox(float setwidth, float setheight, bool transparent, bool addTitleBar, bool addXButton, bool singleOutline)
{
	// originalColor is what HandleHighlight goes back to when the mouse leaves the box.
	currentVisibleColor = HexToColor(DBblue());
	originalColor = HexToColor(DBblue());
	
	width = setwidth;
	height = setheight;
	
	float w = width;
	float h = height;

	Vector2[] one = new Vector2[] {
	new Vector2(-w/2, h/2),
	new Vector2(w/2,  h/2),
	new Vector2(w/2, -h/2),
	new Vector2(-w/2, -h/2)
	};
	

	// The background is the box's actual sprite; the other parts layer above it by sortZ: black
	// outline 1.1, blue outlines 1.2, highlight and title bar 1.3, divider 1.35, close square 1.4,
	// close mark 1.45, and the title label 1.5.
	WTPolygonSprite at = new WTPolygonSprite(new WTPolygonData(one));
	at.color = HexToColor(DBblack());
	AddChild(at);
	ac = at;
	SetActualSprite(at);

	if(transparent == true)
	{
	setIsVisible(false);
	}

	// A 3-unit black band under the thin blue line, both centred 1.5 units inside the edge.
	blackoutline = new FDrawingSprite("ui_whiteblock");
	blackoutline.MoveTo(one[0].x + 1.5f, one[0].y + -1.5f);
	blackoutline.SetLineColor(HexToColor(DBblack()));
	blackoutline.SetLineThickness(3f);
    blackoutline.SetLineCapStyle(FTDrawingCapStyle.SQUARE);
	blackoutline.LineTo(one[1].x + -1.5f, one[1].y + -1.5f);
	blackoutline.LineTo(one[2].x + -1.5f, one[2].y + 1.5f);
	blackoutline.LineTo(one[3].x + 1.5f, one[3].y + 1.5f);
    blackoutline.LineTo(one[0].x + 1.5f, one[0].y + -1.5f);
    AddChild(blackoutline);
	blackoutline.sortZ = 1.1f;
	
	FDrawingSprite draw = new FDrawingSprite("ui_whiteblock");
	draw.MoveTo(one[0].x + 1.5f, one[0].y + -1.5f);
	draw.SetLineColor(HexToColor(DBblue()));
	draw.SetLineThickness(1f);
	draw.LineTo(one[1].x + -1.5f, one[1].y + -1.5f);
	draw.LineTo(one[2].x + -1.5f, one[2].y + 1.5f);
	draw.LineTo(one[3].x + 1.5f, one[3].y + 1.5f);
    draw.LineTo(one[0].x + 1.5f, one[0].y + -1.5f);
    AddChild(draw);
	draw.sortZ = 1.2f;
	blueoutlineOne = draw;

	// The second outline and the yellow highlight exist only when singleOutline is false.
	// Otherwise highlight stays null, and FlashHighlight and UpdateHighlight do nothing.
	if(singleOutline == false)
	{
	FDrawingSprite drawTwo = new FDrawingSprite("ui_whiteblock");
	drawTwo.MoveTo(one[0].x + 3.5f, one[0].y + -3.5f);
	drawTwo.SetLineColor(HexToColor(DBblue()));
	drawTwo.SetLineThickness(1f);
    drawTwo.SetLineCapStyle(FTDrawingCapStyle.SQUARE);
	drawTwo.LineTo(one[1].x + -3.5f, one[1].y + -3.5f);
	drawTwo.LineTo(one[2].x + -3.5f, one[2].y + 3.5f);
	drawTwo.LineTo(one[3].x + 3.5f, one[3].y + 3.5f);
    drawTwo.LineTo(one[0].x + 3.5f, one[0].y + -3.5f);
    AddChild(drawTwo);
	drawTwo.sortZ = 1.2f;
	blueoutlineTwo = drawTwo;

	highlight = new FDrawingSprite("ui_whiteblock");
	highlight.MoveTo(one[0].x + 3.5f, one[0].y + -3.5f);
	highlight.SetLineColor(HexToColor(DByellow()));
	highlight.SetLineThickness(1f);
    highlight.SetLineCapStyle(FTDrawingCapStyle.SQUARE);
	highlight.LineTo(one[1].x + -3.5f, one[1].y + -3.5f);
	highlight.LineTo(one[2].x + -3.5f, one[2].y + 3.5f);
	highlight.LineTo(one[3].x + 3.5f, one[3].y + 3.5f);
    highlight.LineTo(one[0].x + 3.5f, one[0].y + -3.5f);
    AddChild(highlight);
	highlight.sortZ = 1.3f;
    highlight.alpha = 0;
	}

	if(addTitleBar == true)
	{
		// Shrinking w and h by 2 keeps the 9-unit title bar 1 unit inside the outer edges.
		w -= 2;
		h -= 2;
		Vector2[] two = new Vector2[] {
		new Vector2(-w/2, h/2),
		new Vector2(w/2,  h/2),
		new Vector2(w/2, h/2 - 9),
		new Vector2(-w/2, h/2 - 9)
		};
		

		WTPolygonSprite wts = new WTPolygonSprite(new WTPolygonData(two));
		wts.color = HexToColor(DBblue());
		AddChild(wts);
		title = wts;
		title.sortZ = 1.3f;

		titlePoint = new Vector2(0, h/2 - 4);

		// The close button is built only together with a title bar. The divider is drawn at 8.5
		// units from the left, the square spans 1 to 7 units from the left, and the close mark is
		// centred on it at 4 units.
		if(addXButton == true)
		{
			FDrawingSprite drawbar = new FDrawingSprite("ui_whiteblock");
			drawbar.MoveTo(two[0].x + 8.5f, two[0].y);
			drawbar.SetLineColor(HexToColor(DBblack()));
			drawbar.SetLineThickness(1f);
            drawbar.SetLineCapStyle(FTDrawingCapStyle.SQUARE);
			drawbar.LineTo(two[0].x + 8.5f, two[0].y - 9);
			AddChild(drawbar);
			drawbar.sortZ = 1.35f;
			xDivider = drawbar;

			two = new Vector2[] {
			new Vector2(-w/2 + 1, h/2 - 1),
			new Vector2(-w/2 + 7,  h/2 - 1),
			new Vector2(-w/2 + 7, h/2 - 7),
			new Vector2(-w/2 + 1, h/2 - 7)
			};

			xButton = new WTPolygonSprite(new WTPolygonData(two));
			xButton.color = HexToColor(DBblack());
			AddChild(xButton);
			xButton.sortZ = 1.4f;

			xOut = new CRobject();
			xOut.setSprite("ui_whitex");
			xOut.setColor(HexToColor(DBblue()));
			xOut.x = -w/2 + 4;
			xOut.y = h/2 - 4;
			AddChild(xOut);
			xOut.sortZ = 1.45f;
		}
	}
}



public void SetupUIBoxMechanic(float setwidth, float setheight, bool transparent, bool addTitleBar, bool addXButton, bool singleOutline, bool frameOnStage)
{
	// Builds a grey body with a bevelled frame in place of the outlines; no title bar, close
	// button or highlight is created here.
	currentVisibleColor = HexToColor(DBmedgrey());
	originalColor = HexToColor(DBmedgrey());
	
	width = setwidth;
	height = setheight;
	
	float w = width;
	float h = height;

	Vector2[] one = new Vector2[] {
	new Vector2(-w/2, h/2),
	new Vector2(w/2,  h/2),
	new Vector2(w/2, -h/2),
	new Vector2(-w/2, -h/2)
	};
	

	WTPolygonSprite at = new WTPolygonSprite(new WTPolygonData(one));
	at.color = HexToColor(DBmedgrey());
	AddChild(at);
	ac = at;
	SetActualSprite(at);

	if(transparent == true)
	{
	setIsVisible(false);
	}

	fullFrame = new CRobject();

	// When frameOnStage is true, the frame is placed directly on the stage at sortZ 997 instead of
	// under the box.
	if(frameOnStage == true)
	{
	Futile.stage.AddChild(fullFrame);
	fullFrame.sortZ = 997;
	}
	else
	{
	AddChild(fullFrame);
	}
	
	// Number of 16-unit slots for flourishes along each horizontal bar. For example, width 160
	// gives 8 slots at x = -72, -56 and so on up to 40.
	float nums = width/16;
	nums -= 2;

	// Two bars, each 6 units tall, at the top and bottom edges, each with a white line above its
	// centre and a dark grey line below it.
	for(int wx = 0; wx < 2; wx++)
	{
		 WTPolygonSprite wts = CRShapeMaker.GetSquare(width, 6);
		 wts.color = HexToColor(DBmedgrey());
		 CRobject crs = new CRobject();
		 crs.AddChild(wts);
		 

		 FDrawingSprite hbar1 = new FDrawingSprite("ui_whiteblock");
		 hbar1.SetLineThickness(1f);
         hbar1.SetLineCapStyle(FTDrawingCapStyle.SQUARE);
		 hbar1.MoveTo(-width/2, 2.5f);
		 hbar1.SetLineColor(HexToColor(DBwhite()));
		 hbar1.LineTo(width/2, 2.5f);
		 crs.AddChild(hbar1);

		 FDrawingSprite hbar1b = new FDrawingSprite("ui_whiteblock");
		 hbar1b.SetLineThickness(1f);
         hbar1b.SetLineCapStyle(FTDrawingCapStyle.SQUARE);
		 hbar1b.MoveTo(-width/2, -2.5f);
		 hbar1b.SetLineColor(HexToColor(DBdarkgrey()));
		 hbar1b.LineTo(width/2, -2.5f);
		 crs.AddChild(hbar1b);

		 fullFrame.AddChild(crs);

		 if(wx == 0)
		 {
			crs.y = height/2 - 3;
		 }
		 else if(wx == 1)
		 {
			crs.y = -(height/2) + 3;
		 }


		 for(int x = 0; x < nums; x++)
		 {
			// Random.Range(0,100) returns 0 to 99, so each slot gets a flourish with a chance of
			// 19 in 100, chosen from suffixes 1 to 16. Its y puts the sprite's top level with the
			// bar's top edge.
			if(UnityEngine.Random.Range(0,100) > 80)
			{
			 CRobject crDot = new CRobject();
			 crDot.setSprite("ui_flourish_horz"+UnityEngine.Random.Range(1,17));
			 crDot.x = -(width/2) + 8 + (x * 16);
			 crDot.y = 3 - (crDot.height/2);
			 crs.AddChild(crDot);
			}

		 }
	}

	// The same slot count as nums, taken along the height for the vertical side bars.
	float trashdeer = height/16;
	trashdeer -= 2;

	for(int wx = 0; wx < 2; wx++)
	{
		 WTPolygonSprite wts = CRShapeMaker.GetSquare(6, height);
		 wts.color = HexToColor(DBmedgrey());
		 CRobject crs = new CRobject();
		 crs.AddChild(wts);
		 

		 FDrawingSprite hbar1 = new FDrawingSprite("ui_whiteblock");
		 hbar1.SetLineThickness(1f);
         hbar1.SetLineCapStyle(FTDrawingCapStyle.SQUARE);
		 hbar1.MoveTo(-2.5f, height/2);
		 hbar1.SetLineColor(HexToColor(DBwhite()));
		 hbar1.LineTo(-2.5f, -(height/2));
		 crs.AddChild(hbar1);

		 FDrawingSprite hbar1b = new FDrawingSprite("ui_whiteblock");
		 hbar1b.SetLineThickness(1f);
         hbar1b.SetLineCapStyle(FTDrawingCapStyle.SQUARE);
		 hbar1b.MoveTo(2.5f, height/2);
		 hbar1b.SetLineColor(HexToColor(DBdarkgrey()));
		 hbar1b.LineTo(2.5f, -(height/2));
		 crs.AddChild(hbar1b);

		 fullFrame.AddChild(crs);

		 if(wx == 0)
		 {
			crs.x = -(width/2) + 3;
		 }
		 else if(wx == 1)
		 {
			crs.x = (width/2) - 3;
		 }


		 for(int x = 0; x < trashdeer; x++)
		 {
			if(UnityEngine.Random.Range(0,100) > 80)
			{
			 CRobject crDot = new CRobject();
			 crDot.setSprite("ui_flourish_vert"+UnityEngine.Random.Range(1,17));
			 crDot.y = -(height/2) + 8 + (x * 16);
			 crs.AddChild(crDot);
			}

		 }
	}

	// Corner pieces are placed from cr1's size, so all four corners are set in by the same amount.
	CRobject cr1 = new CRobject();
	cr1.setSprite("ui_mech_tl");
	cr1.x = -(width/2) + cr1.width/2;
	cr1.y = (height/2) - cr1.height/2;
	fullFrame.AddChild(cr1);

	CRobject cr2 = new CRobject();
	cr2.setSprite("ui_mech_tr");
	cr2.x = (width/2) - cr1.width/2;
	cr2.y = (height/2) - cr1.height/2;
	fullFrame.AddChild(cr2);

	CRobject cr3 = new CRobject();
	cr3.setSprite("ui_mech_br");
	cr3.x = (width/2) - cr1.width/2;
	cr3.y = -(height/2) + cr1.height/2;
	fullFrame.AddChild(cr3);


	CRobject cr4 = new CRobject();
	cr4.setSprite("ui_mech_bl");
	cr4.x = -(width/2) + cr1.width/2;
	cr4.y = -(height/2) + cr1.height/2;
	fullFrame.AddChild(cr4);
}



public void AddDots()
{
	// Removes any earlier dots, so the filler can be rebuilt after the title text changes.
	if(dots != null)
	{
		for(int x = 0; x < dots.Length; x++)
		{
			if(dots[x] != null)
			{
			dots[x].RemoveFromContainer();
			dots[x] = null;
			}
		}
	}
	dots = null;

	if(title != null)
	{
        // One dot every 2 units, starting 3 units in from the left edge. For width 100, stop is 48
        // and the dots run from x -47 to 47.
        float m = (float)Math.Floor(width/2) - 2;
        int stop = (int)m;
        float stDot = -(width/2) + 3;
        dots = new FSprite[stop];

        for(int x = 0; x < stop; x++)
        {
            FSprite newDot = new FSprite("ui_twodots");
            newDot.y = titlePoint.y;
            newDot.x = stDot;
            stDot += 2;
			newDot.sortZ = 2;

			// Dots within txl of the label's centre are skipped. Length/2 is integer division: for
			// a 3-character title, floor(1 + 1.5) * 6 gives 12, so dots between -12 and 12 around
			// the label are left out.
			float txl = Mathf.Floor((titleLabel.text.Length/2) + 1.5f);
			txl *= 6;

            if(newDot.x >= titleLabel.x - txl && newDot.x <= titleLabel.x + txl)
            {
                newDot = null;
            }
			else if(xButton != null)
			{
				// With a close button, dots in the first 10 units from the left edge are skipped,
				// leaving the close area clear.
				if(newDot.x < -(width/2) + 10)
				{
                newDot = null;
				}
			}


			if(newDot != null)
			{
			AddChild(newDot);
			dots[x] = newDot;
			}

        }



	}
}

public void AddTitle(string str)
{
	// The label is created once, at titlePoint, which the title bar setup sets. Later calls only
	// change its text, and the dots are always rebuilt to fit the new length.
	if(titleLabel == null)
	{
	titleLabel = new FLabel("emulogic", str);
	titleLabel.SetPosition(titlePoint);
	titleLabel.color = HexToColor(DBblack());
	titleLabel.sortZ = 1.5f;
	AddChild(titleLabel);
	}
	else
	{
	titleLabel.text = str;
	}
    
    
	AddDots();
}


}
