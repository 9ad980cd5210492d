/*
 * Runs the status panel: a text box for item details and a hidden jettison button that IUI
 * re-parents and positions. update advances the box and replaces its messages whenever
 * TextAlertManager holds an inventory alert.
 */
using UnityEngine;

public class IUIdetails : INVUIelement
{
    private CRTextBox textbox;
    public CRInfoObject jettisonButton;

	public IUIdetails()
	{
        setSprite("SUIinventory_status");
        textbox = new CRTextBox(1, 8, 29, 0.5f, FLabelAlignment.Left, false);
        textbox.top = this.height / 2f - 6f;
        textbox.middle = -(width / 2f) + 7f;
        this.AddChild(this.textbox);
        this.jettisonButton = new CRInfoObject();
        this.jettisonButton.setSprite ("jettison");
        this.jettisonButton.hoverInfo = "Jettison";
        this.jettisonButton.x = 0.0f;
        this.jettisonButton.y = 0.0f;
        this.jettisonButton.isVisible = false;
    }

    public void update()
    {
        this.textbox.update();
        if (!TextAlertManager.haveInventoryString())
            return;
        this.textbox.NewMessageList(TextAlertManager.takeInventoryAlertString());
    }
}
