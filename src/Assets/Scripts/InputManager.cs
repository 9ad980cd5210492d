/// <summary>
/// Turns Unity mouse polling into per-frame flags for the left and right buttons and for a double
/// left click. update reads the buttons and advances the double-click counters, and reset clears
/// the button and used flags and closes any expired double-click window. The two are meant to be
/// paired each frame, with consumers reading the flags between them. Holding Alt makes the left
/// button report as the right one.
/// </summary>
public class InputManager : FNode
{

    public bool leftMouseDown;
    public bool leftMouseUp;
    public bool rightMouseDown;
    public bool rightMouseUp;
    public bool escPressed;

    public bool doubleLeftClick;

    public bool alreadyUsedDoubleLeftClick;
    public bool mouseAlreadyUsed;

    public bool rightPressAndHoldUsed;
    public bool leftPressAndHoldused;

    private int doubleLeftClickCounter;

    /// <summary>
    /// Updates left, after a first release, for a second release to arrive before counting
    /// restarts; starting at 10, it drops below 0 after 11 updates.
    /// </summary>
    private int doubleLeftClickTimer = 10;
    /// <summary>
    /// Keeps doubleLeftClick set for one more update after the one that detected it: it falls to 0
    /// on that next update, and reset then clears the flag.
    /// </summary>
    private int doubleLeftClickRemove = 1;

    public InputManager()
    {
    }
    public void reset()
    {
        this.leftMouseUp = false;
        this.leftMouseDown = false;

        this.rightMouseUp = false;
        this.rightMouseDown = false;

        this.mouseAlreadyUsed = false;

        // The window ran out with no second release, so counting starts over from zero.
        if(this.doubleLeftClickTimer < 0 && this.doubleLeftClickCounter < 2 && !this.doubleLeftClick)
        {
            this.doubleLeftClick = false;
            this.doubleLeftClickCounter = 0;
            this.doubleLeftClickTimer = 10;
        }

        if(this.doubleLeftClickRemove <= 0)
        {
            this.doubleLeftClick = false;
            this.doubleLeftClickRemove = 1;
            this.alreadyUsedDoubleLeftClick = false;
        }
    }

    public void update()
    {
        this.detectLeftMouse();
        this.detectRightMouse();
        this.detectDoubleLeftClick();
    }

    private void detectDoubleLeftClick()
    {
        if(this.doubleLeftClickCounter >= 1 && !this.doubleLeftClick)
        {
            this.doubleLeftClickTimer--;
        }

        if(this.doubleLeftClick)
        {
            this.doubleLeftClickRemove--;
        }

        // Every left release counts, with or without Alt; the second one sets the flag and rearms
        // the window.
        if(UnityEngine.Input.GetMouseButtonUp(0))
        {
            this.doubleLeftClickCounter++;
            if(this.doubleLeftClickCounter >= 2)
            {
                this.doubleLeftClick = true;
                this.doubleLeftClickCounter = 0;
                this.doubleLeftClickTimer = 10;
            }
        }
    }

    private void detectLeftMouse()
    {
        // With Alt held, the left button is left to detectRightMouse, so these flags keep their
        // values until reset.
        if(!UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftAlt) && !UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightAlt))
        {
            if(UnityEngine.Input.GetMouseButtonDown(0))
            {
                this.leftMouseDown = true;
                this.leftMouseUp = false;
            }
            if(UnityEngine.Input.GetMouseButtonUp(0))
            {
                this.leftMouseUp = true;
                this.leftMouseDown = false;
            }
            // GetMouseButton is checked last so a held button keeps Down true; on the release
            // frame it is false and Up stays set.
            if(UnityEngine.Input.GetMouseButton(0))
            {
                this.leftMouseDown = true;
                this.leftMouseUp = false;
            }
        }
    }

    private void detectRightMouse()
    {
        if(UnityEngine.Input.GetMouseButtonDown(1))
        {
            this.rightMouseDown = true;
            this.rightMouseUp = false;
        }
        if(UnityEngine.Input.GetMouseButtonUp(1))
        {
            this.rightMouseUp = true;
            this.rightMouseDown = false;
        }
        if(UnityEngine.Input.GetMouseButton(1))
        {
            this.rightMouseDown = true;
            this.rightMouseUp = false;
        }


        // Alt plus the left button sets the right-button flags, for input without a right button.
        if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftAlt) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightAlt))
        {
            if(UnityEngine.Input.GetMouseButtonDown(0))
            {
                this.rightMouseDown = true;
                this.rightMouseUp = false;
            }
            if(UnityEngine.Input.GetMouseButtonUp(0))
            {
                this.rightMouseUp = true;
                this.rightMouseDown = false;
            }
            if(UnityEngine.Input.GetMouseButton(0))
            {
                this.rightMouseDown = true;
                this.rightMouseUp = false;
            }
        }
    }
}
