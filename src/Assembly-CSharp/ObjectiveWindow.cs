using UnityEngine;

//the window that shows the objective of the level; a click closes it. Kept like YesNoPrompt: one at a time, updated by UIManager.
public class ObjectiveWindow : CRobject
{
	private static ObjectiveWindow instance;

	public static bool active()
	{
		return instance != null && instance.container != null;
	}

	public static void update()
	{
		if (Input.GetMouseButtonUp(0)) {
			MouseManager.registerLeftUsed();
			instance.RemoveAllChildren();
			instance.RemoveFromContainer();
			instance = null;
		}
	}
}
