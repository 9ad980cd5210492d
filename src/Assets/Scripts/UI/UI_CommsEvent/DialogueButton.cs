/*
 * One numbered answer line: hovering tints it lime while the mouse is over it, and clicked reports
 * a hit. indexToGoTo copies the choice's target.
 */
using UnityEngine;

// A choice of a comms dialogue, shown as a line of text in the answer window; x is its left edge
public class DialogueButton : CRobject
{
    public DialogueChoice choice;
    public int indexToGoTo;
    private FLabel label;
    private Color originalColor;
    private bool hovered;

    public DialogueButton(DialogueChoice choice, Color color, int index)
    {
        this.choice = choice;
        indexToGoTo = choice.indexToGoTo;
        originalColor = color;
        label = new FLabel("emulogic", (index + 1) + ". " + choice.choiceText);
        label.alignment = FLabelAlignment.Left;
        label.color = color;
        AddChild(label);
        width = label.textRect.width;
        height = label.textRect.height;
    }

    private bool contains(Vector2 mouse)
    {
        // The label is left-aligned and centred vertically on y, so the box spans x to x+width and
        // y±height/2, and the mouse must be in the same space as x and y.
        return new Rect(x, y - height / 2, width, height).Contains(mouse);
    }

    public void hovering(Vector2 mouse)
    {
        if (contains(mouse))
        {
            // The sound plays only on the frame the mouse enters, not on every frame it stays.
            if (!hovered) { CRSoundManager.playSoundEffect("hoveroption"); }
            hovered = true;
            label.color = HexToColor(DBlime());
        }
        else
        {
            hovered = false;
            label.color = originalColor;
        }
    }

    public bool clicked(Vector2 mouse)
    {
        if (contains(mouse))
        {
            CRSoundManager.playSoundEffect("blip");
            return true;
        }
        return false;
    }
}
