/// <summary>
/// Single-line text field for a display tree that polls the Unity keyboard each frame, turns held
/// keys into characters added to or removed from a string, and draws that string in a label with a
/// trailing "&lt;" caret over a sized background box. Update calls HandleKeyPress, which picks one
/// key per frame by a fixed priority and hands over to GetCapslockKey while Shift is held. A newly
/// read key acts at once, and a held key repeats each time Countdown's timer reaches the current
/// speed. The most recently built field is kept in a static slot, which Active checks and tears
/// down once the field has left its container.
/// </summary>
public class CRTextInput : FContainer
{
    /// <summary>
    /// Entered characters without the caret; "~" is never stored, because the key readers return it
    /// as the delete marker.
    /// </summary>
    private string text = "";
    /// <summary>
    /// Set whenever text changes so Update rebuilds the label once; it starts true so the first
    /// Update draws the initial state.
    /// </summary>
    private bool changed = true;
    private FLabel label;
    /// <summary>
    /// Repeat threshold for Countdown: 30 for characters, 10 for delete, and 0 while no key is
    /// read.
    /// </summary>
    private float speed;
    private float counter;
    /// <summary>
    /// Key string read on the previous Update; a read that differs from it counts as a fresh press
    /// and acts without waiting for the timer.
    /// </summary>
    private string prevstring;

    /// <summary>
    /// Backdrop box sized from maxAmt; its size becomes the field's public width and height.
    /// </summary>
    private HoverBox backgroundImage;

    public float width;
    public float height;

    /// <summary>
    /// One more than the constructor's maxAmt, so text can hold maxAmt + 1 characters; for example,
    /// maxAmt 10 allows 11.
    /// </summary>
    private int maxLetters;

    /// <summary>
    /// Last constructed field; each constructor overwrites it, so Active only tracks the newest
    /// one.
    /// </summary>
    private static CRTextInput instance;
    /// <summary>
    /// Scaled time gathered since the last repeat, compared with speed in Countdown.
    /// </summary>
    private float framecount;

    public CRTextInput(int maxAmt,FLabelAlignment alignment,UnityEngine.Color color,string aboveText,UnityEngine.Color aboveColor)
    {
        instance = this;
        this.shouldSortByZ = true;

        // The label starts as just the caret so an empty field still shows it before any text is
        // typed.
        label = new FLabel("emulogic","<");
        this.label.alignment = alignment;
        this.label.color = color;
        base.AddChild(this.label);
        this.label.sortZ = 2.0f;
        this.maxLetters = maxAmt + 1;
		// Box width grows by 6 for each allowed character plus slack: maxAmt 10 gives (10 + 3) * 6
		// = 78 wide by 12 high.
		backgroundImage = new HoverBox((maxAmt + 3) * 6,12,null);

        width = backgroundImage.width;
        height = backgroundImage.height;

        base.AddChild(backgroundImage);
        // MoveToBack and the lower sortZ keep the box behind the label (sortZ 2) and the caption
        // (sortZ 3), since shouldSortByZ orders the children by sortZ.
        this.backgroundImage.MoveToBack();
        this.backgroundImage.sortZ = 1.0f;

        if(alignment == FLabelAlignment.Left)
        {
            // Left-aligned text starts 5 units inside the box's left edge; with width 78 that is x
            // = -39 + 5 = -34. Other alignments keep the label at x 0.
            this.label.x = -width / 2f + 5;
        }

        if(aboveText != null)
        {
            FLabel t = new FLabel("emulogic",aboveText);
            // Places the caption 5 units above the box's top edge; for a box at y 0 with height 12
            // that is 0 + 6 + 5 = 11.
            t.y = this.backgroundImage.y + this.backgroundImage.height / 2f + 5;
            t.sortZ = 3.0f;
            this.AddChild(t);
        }
    }

    /// <summary>
    /// Replaces the text and marks the label for redraw on the next Update; the maxLetters limit is
    /// not applied here.
    /// </summary>
    public void SetString(string str)
    {
        text = str;
        changed = true;
    }

    public string GetString()
    {
        return text;
    }

    /// <summary>
    /// Repeat timer: returns true and restarts from 0 once framecount has reached speed, and
    /// otherwise adds frame time scaled by SettingsManager.modspeed and returns false. With speed 0
    /// it fires on every call, which keeps framecount at 0 while no key is held, so a later hold
    /// starts its delay from zero.
    /// </summary>
    public bool Countdown()
    {
        if(framecount >= speed)
        {
            framecount = 0;
            return true;
        }
        framecount += SettingsManager.modspeed * UnityEngine.Time.deltaTime;
        return false;
    }

    /// <summary>
    /// Reports whether the newest field is still on screen. If it has been detached from its
    /// container, the call empties it, detaches it and clears the static slot, so later calls
    /// return false. A field must therefore be added to a container before this is first called, or
    /// it is torn down at once.
    /// </summary>
    public static bool Active()
    {
        if(instance == null)
        {
            return false;
        }
        if(CRTextInput.instance.container == null)
        {
            CRTextInput.instance.RemoveAllChildren();
            CRTextInput.instance.RemoveFromContainer();
            CRTextInput.instance = null;
            return false;
        }
        return true;
    }

    /// <summary>
    /// Expects one call per frame: redraws the label if needed, reads the key, then types or
    /// deletes on a fresh press or a repeat tick.
    /// </summary>
    public void Update()
    {
        if(this.changed)
        {
            // The caret is added only for display and never enters text.
            this.label.text = text + "<";
            changed = false;
        }

        string theCurrentString = this.HandleKeyPress();

		// On the frame Shift is released the read is dropped, so prevstring becomes null. A letter
		// still held then acts as a fresh lowercase press on the next frame instead of waiting out
		// the repeat delay.
		if (UnityEngine.Input.GetKeyUp (UnityEngine.KeyCode.LeftShift) || UnityEngine.Input.GetKeyUp (UnityEngine.KeyCode.RightShift))
		{
			theCurrentString = null;
		}

        bool isPress = false;

        if(theCurrentString != null)
        {
            // A changed key, including Shift turning "a" into "A", acts immediately and sets the
            // delay before it repeats; delete repeats three times as fast as characters.
            if(theCurrentString != this.prevstring)
            {
                if(theCurrentString == "~")
                {
                    isPress = true;
                    this.speed = 10f;
                }
                else
                {
                    isPress = true;
                    this.speed = 30f;
                }
            }
        }
        else
        {
            // With no key, speed 0 makes Countdown reset framecount every frame.
            this.speed = 0f;
        }

        this.prevstring = theCurrentString;

        // Countdown is evaluated first, so it runs every frame and keeps the timer moving. With an
        // increment of 1 per call: the press frame types a letter and takes framecount from 0 to
        // 1, framecount reaches 30 after 30 calls, and the 31st call fires the first repeat.
        if(this.Countdown() || isPress)
        {
            if(theCurrentString != null)
            {
                if(theCurrentString == "~")
                {
                    // Removes the last character by copying every character but that one; on empty
                    // text nothing changes.
                    if(this.text.Length >= 1)
                    {
                        string newString = "";
                        for(int i = 0; i < this.text.Length-1; i++)
                        {
                            newString += this.text[i];
                        }

                        this.text = newString;
                        this.changed = true;

					}
                }
                else
                {
                    // Characters stop being added once text holds maxLetters characters; extra
                    // presses are ignored without feedback.
                    if(this.text.Length < this.maxLetters && theCurrentString != "~")
                    {
                        this.text += theCurrentString;
                        this.changed = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the one key held this frame as a string, or null. Shift hands over to
    /// GetCapslockKey. Otherwise the first match wins in the order letters a to z, digits 0 to 9,
    /// space, then Delete or Backspace as "~", so holding A and C returns "a".
    /// </summary>
    public string HandleKeyPress()
    {
        // Nothing held at all ends the read early.
        if(!UnityEngine.Input.anyKey)
        {
            this.counter = 0;
            return null;
        }


        if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftShift) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightShift))
        {
            return this.GetCapslockKey();
        }

        if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.A) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.A))
        {
            return "a";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.B) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.B))
        {
            return "b";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.C) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.C))
        {
            return "c";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.D) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.D))
        {
            return "d";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.E) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.E))
        {
            return "e";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.F) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.F))
        {
            return "f";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.G) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.G))
        {
            return "g";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.H) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.H))
        {
            return "h";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.I) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.I))
        {
            return "i";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.J) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.J))
        {
            return "j";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.K) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.K))
        {
            return "k";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.L) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.L))
        {
            return "l";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.M) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.M))
        {
            return "m";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.N) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.N))
        {
            return "n";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.O) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.O))
        {
            return "o";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.P) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.P))
        {
            return "p";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Q) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Q))
        {
            return "q";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.R) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.R))
        {
            return "r";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.S) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.S))
        {
            return "s";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.T) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.T))
        {
            return "t";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.U) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.U))
        {
            return "u";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.V) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.V))
        {
            return "v";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.W) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.W))
        {
            return "w";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.X) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.X))
        {
            return "x";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Y) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Y))
        {
            return "y";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Z) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Z))
        {
            return "z";
        }

        if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha0) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha0))
        {
            return "0";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha1) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha1))
        {
            return "1";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha2) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha2))
        {
            return "2";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha3) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha3))
        {
            return "3";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha4) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha4))
        {
            return "4";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha5) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha5))
        {
            return "5";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha6) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha6))
        {
            return "6";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha7) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha7))
        {
            return "7";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha8) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha8))
        {
            return "8";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha9) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha9))
        {
            return "9";
        }

        if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Space) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Space))
        {
            return " ";
        }

        // Delete and Backspace both map to the "~" marker, which Update treats as removing one
        // character.
        if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Delete) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.Backspace))
        {
            return "~";
        }

        // Reached when only keys outside the mapped set are held.
        this.counter = 0;
        return null;
    }

    /// <summary>
    /// Shifted version of HandleKeyPress with the same priority order. Letters come back uppercase,
    /// while digits, space and the delete marker are unchanged, so Shift produces no symbol
    /// characters.
    /// </summary>
    public string GetCapslockKey()
    {
        if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.A) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.A))
        {
            return "A";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.B) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.B))
        {
            return "B";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.C) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.C))
        {
            return "C";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.D) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.D))
        {
            return "D";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.E) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.E))
        {
            return "E";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.F) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.F))
        {
            return "F";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.G) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.G))
        {
            return "G";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.H) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.H))
        {
            return "H";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.I) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.I))
        {
            return "I";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.J) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.J))
        {
            return "J";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.K) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.K))
        {
            return "K";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.L) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.L))
        {
            return "L";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.M) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.M))
        {
            return "M";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.N) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.N))
        {
            return "N";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.O) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.O))
        {
            return "O";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.P) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.P))
        {
            return "P";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Q) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Q))
        {
            return "Q";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.R) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.R))
        {
            return "R";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.S) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.S))
        {
            return "S";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.T) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.T))
        {
            return "T";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.U) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.U))
        {
            return "U";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.V) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.V))
        {
            return "V";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.W) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.W))
        {
            return "W";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.X) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.X))
        {
            return "X";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Y) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Y))
        {
            return "Y";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Z) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Z))
        {
            return "Z";
        }

        if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha0) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha0))
        {
            return "0";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha1) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha1))
        {
            return "1";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha2) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha2))
        {
            return "2";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha3) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha3))
        {
            return "3";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha4) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha4))
        {
            return "4";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha5) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha5))
        {
            return "5";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha6) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha6))
        {
            return "6";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha7) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha7))
        {
            return "7";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha8) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha8))
        {
            return "8";
        }
        else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Alpha9) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Alpha9))
        {
            return "9";
        }

        if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Space) && !UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Space))
        {
            return " ";
        }

        if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.Delete) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.Backspace))
        {
            return "~";
        }

        // Shift alone, or Shift with an unmapped key, gives null, which Update treats as no key.
        this.counter = 0;
        return null;
    }
}
