/*
 * Lays out a 320 by 200 event dialog. A portrait pane and a text pane run across the top, an
 * answer strip runs along the bottom, a text box sits inside the text pane, and a shadowed
 * background sprite lies behind them all. AddPortrait places a sprite over the portrait pane.
 */
using UnityEngine;

public class UIBoxEventComm : UIBox
{
	 public Portrait portrait;
    public CRTextBox textBox;

    public UIBox portraitWindow;
    public UIBox textWindow;
    public UIBox answerWindow;

    private CRobject background;

    public UIBoxEventComm()
    {

        SetupUIBox(320, 200, false, true, false, false);
        this.shouldSortByZ = true;

        portraitWindow = new UIBox();
        portraitWindow.SetupUIBox(102, 113, true, true, false, false);
        // Half-widths put the 102-wide portrait pane flush left (x = -160 + 51 = -109) and the
        // 218-wide text pane flush right (x = 160 - 109 = 51), so together they fill the full 320.
        portraitWindow.x = -(width / 2) + portraitWindow.width / 2;
        portraitWindow.y = height / 2 - portraitWindow.height / 2 - 10;
        this.AddChild(portraitWindow);
        portraitWindow.sortZ = 10;

        textWindow = new UIBox();
        textWindow.SetupUIBox(218, 113, false, false, false, false);
        textWindow.x = width / 2 - textWindow.width / 2;
        textWindow.y = portraitWindow.y;
        textWindow.sortZ = 5;
        this.AddChild(textWindow);

        answerWindow = new UIBox();
        answerWindow.SetupUIBox(width, 87, false, false, false, false);
        answerWindow.sortZ = 4;
        // The answer strip spans the full width and sits on the bottom edge; its height of 87 plus
        // the 113 of the top panes makes up the full 200.
        answerWindow.y = -(height / 2) + answerWindow.height / 2;
        this.AddChild(answerWindow);

        textBox = new CRTextBox(1, 11, 35, 0.1f, FLabelAlignment.Left, false);
        textBox.x = -(textWindow.width / 2) + 5;
        textBox.top = textWindow.height / 2 - 10;
        textWindow.AddChild(textBox);

        background = new CRobject();
        background.setSprite("commUI");
        background.AddShadow();
        background.y -= 4;
        background.x += 6;
        AddChild(background);
        background.MoveToBack();
        secondaryDragger = background;
    }

    public void AddPortrait(CRobject p)
    {
        p.SetPosition(portraitWindow.GetPosition());
        // This gives sortZ 9, between the portrait pane's 10 and the text pane's 5.
        p.sortZ = portraitWindow.sortZ - 1;
        p.y -= 3;
        AddChild(p);
    }
}
