/// <summary>
/// Shows a small pause panel, with an optional fast-forward button, kept as a single static
/// instance: building a new one detaches the previous one. Update turns clicks into toggles of
/// PauseManager.tacticalPause and the fastForward field, then recolours each button every frame
/// (white when on, navy when off). This lets a pause set elsewhere still show on the button. Static
/// helpers let other code query hover and fast-forward state.
/// </summary>
public class UI_PauseButton :UIBox
{
	static UI_PauseButton instance;
	private UIButton pausebutton;
	private UIButton fastForwardButton;
	public bool fastForward;
	public UI_PauseButton (bool addFastForward)
	{
		if(instance != null)
		{
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
			
		}
		instance = this;
		// Box width is 28, or 46 with fast forward, leaving room for a second button.
		int x = 28;
		if(addFastForward == true)
		{
			x += 18;
		}
		SetupUIBox(x,28,false,false,false,false);
		pausebutton = new UIButton("ui_button_16x16");
		pausebutton.SetHoverInfo("Pause (space)");
		pausebutton.SetOriginalColor(CRUtils.HexToColor(CRUtils.DBnavy()));
		pausebutton.AddIcon("icon_pause");
		AddChild(pausebutton);
		if(addFastForward == true)
		{
			fastForwardButton = new UIButton("ui_button_16x16");
			fastForwardButton.SetOriginalColor(CRUtils.HexToColor(CRUtils.DBnavy()));
			fastForwardButton.SetHoverInfo("Fast Forward (f)");
			fastForwardButton.AddIcon("icon_fastforward");
			// Left-aligns the pause button 6 units in from the box edge. With a 46-wide box and
			// 16-wide buttons, this puts pause at x = -9 and fast forward at -9 + 16 + 2 = 9.
			pausebutton.x = -(width/2)+5 + (pausebutton.width/2) +1;
			fastForwardButton.x = pausebutton.x + pausebutton.width +2;
			AddChild(fastForwardButton);
		}
	}
	/// <summary>
	/// Needs the instance to be inside a container, because the mouse is read in that container's
	/// local space.
	/// </summary>
	public static bool Hovering()
	{
		if(instance != null)
		{
			if(instance.boundingBox().Contains(instance.container.GetLocalMousePosition()))
			{
				return true;
			}
			
		}
		
		return false;
	}
	/// <summary>
	/// Flips fastForward on the current instance, so an instance must exist. The button colour
	/// catches up on the next Update.
	/// </summary>
	public static void SetFastForward()
	{
		if(instance.fastForward == false)
		{
			instance.fastForward = true;
			
		}
		else
		{
			instance.fastForward = false;
		}
	}
	public static bool FastForward()
	{
		if(instance != null && instance.fastForward == true)
		{
			return true;
		}
		return false;
	}
	public void Update()
	{
			if(UI_Space.HoveringUI() == false)
			{
				
				
			
				// Clicks are ignored while the mouse is over other space UI.
				if(pausebutton.Clicked() == true)
				{
					if(PauseManager.tacticalPause == false)
					{
						PauseManager.tacticalPause = true;
						pausebutton.SetOriginalColor(CRUtils.HexToColor(CRUtils.DBwhite()));
						
					}
					else
					{
						PauseManager.tacticalPause = false;
						pausebutton.SetOriginalColor(CRUtils.HexToColor(CRUtils.DBnavy()));
					}
				}
			}
			pausebutton.Update(10);
			// Syncing the colour every frame keeps the button correct even when the pause was
			// toggled by something other than this button.
			if(PauseManager.tacticalPause == false)
			{
				if(pausebutton.GetOriginalColor() != CRUtils.HexToColor(CRUtils.DBnavy()))
				{
					pausebutton.SetOriginalColor(CRUtils.HexToColor(CRUtils.DBnavy()));
				}
			}
			else
			{
				if(pausebutton.GetOriginalColor() !=  CRUtils.HexToColor(CRUtils.DBwhite()))
				{
					pausebutton.SetOriginalColor(CRUtils.HexToColor(CRUtils.DBwhite()));
				}
			}
			if(fastForwardButton != null && UI_Space.HoveringUI() == false)
			{
					if(fastForwardButton.Clicked() == true)
					{
						if(fastForward == false)
						{
							fastForward = true;
							this.fastForwardButton.SetOriginalColor(CRUtils.HexToColor(CRUtils.DBwhite()));
						
						}
						else
						{
							fastForward = false;
							fastForwardButton.SetOriginalColor(CRUtils.HexToColor(CRUtils.DBnavy()));
						}
					}
				fastForwardButton.Update(10);
				
					if(fastForward == true)
					{
						if(fastForwardButton.GetOriginalColor() != CRUtils.HexToColor(CRUtils.DBwhite()))
						{
							fastForwardButton.SetOriginalColor(CRUtils.HexToColor(CRUtils.DBwhite()));
						}
					}
					else
					{
						if( fastForwardButton.GetOriginalColor() != CRUtils.HexToColor(CRUtils.DBnavy()))
						{
							fastForwardButton.SetOriginalColor(CRUtils.HexToColor(CRUtils.DBnavy()));
						}
					}
				
				
			}
	}
}
