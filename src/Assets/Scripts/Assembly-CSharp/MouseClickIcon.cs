//the mouse picture the tutorial shows beside what to click
public class MouseClickIcon : CRobject
{
	public MouseClickIcon()
	{
		setSprite("tutorialmouse");
	}
}
