/*
 * A modal yes/no window with a CRTextBox for its question. The static show method replaces any
 * previous instance with a fresh one. The static update checks for a left mouse release over the
 * buttons and sets isYes or isNo, which callers poll. hide clears both flags and detaches the
 * window, so show must run before update, hide, Invisible or newMessages.
 */
using UnityEngine;

public class YesNoPrompt : CRobject {
    /// <summary>
    /// isYes and isNo are never both true, since each click sets one and clears the other.
    /// </summary>
    public static bool isYes;
    public static bool isNo;
    private static YesNoPrompt instance;
    private CRobject Yes;
    private CRobject No;
    private CRTextBox textBox;

    public YesNoPrompt() {
        instance = this;
        setSprite("miscwindow");
        Yes = new CRobject();
        Yes.setSprite("yesBTN");
        // Both buttons sit 8 units above the window's bottom edge, Yes to the left of center and
        // No to the right.
        Yes.y = -(height / 2) + 8 + Yes.height / 2;
        Yes.x = -(Yes.width / 2) - 4;
        No = new CRobject();
        No.setSprite("noBTN");
        No.y = Yes.y;
        No.x = No.width / 2 + 6;
        AddChild(Yes);
        AddChild(No);
        // The text box keeps 1 entry of up to 4 lines of 25 characters, with fade 0.1 and left
        // alignment.
        textBox = new CRTextBox(1, 4, 25, 0.1f, FLabelAlignment.Left, false);
        // The text starts 6 units in from the left edge and 10 units below the top.
        textBox.middle = -(width / 2) + 6;
        textBox.top = height / 2 - 10;
        AddChild(textBox);
    }

    public static void show(FContainer parent) {
        if (instance != null) {
            instance.RemoveAllChildren();
            instance.RemoveFromContainer();
            instance = null;
        }
        instance = new YesNoPrompt();
        parent.AddChild(instance);
        instance.isVisible = true;
        instance.sortZ = 100f;
    }

    public static void hide() {
        // Clearing the answers keeps a stale choice from being read by the next prompt.
        isYes = false;
        isNo = false;
        instance.RemoveAllChildren();
        instance.RemoveFromContainer();
        instance.isVisible = false;
    }
    public void updateMenu() {
        textBox.update();
        // Reacts to the button release, and the click is marked as used only when it lands on a
        // button.
        if (Input.GetMouseButtonUp(0)) {
            if (Yes.boundingBox().Contains(GetLocalMousePosition())) {
                isYes = true;
                isNo = false;
                MouseManager.registerLeftUsed();
            } else if (No.boundingBox().Contains(GetLocalMousePosition())) {
                MouseManager.registerLeftUsed();
                isYes = false;
                isNo = true;
            }
            
        }
        
    }
    public static void update() {
        instance.updateMenu();
    }
    public static bool active(){
        // Reports false when no prompt exists or it has been made invisible.
        if(instance == null || !instance.isVisible){
            return false;
        } else {
            return true;
        }
    }
    public static void Invisible(){
        instance.isVisible = false;
    }
    public static void newMessages(string str) {
        instance.newMessage(str);
    }


    public void newMessage(string datas) {
        textBox.NewMessage(datas);
    }
}
