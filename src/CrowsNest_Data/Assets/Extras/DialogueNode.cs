using System.Collections.Generic;

// One response of a dialogue: the text said, and the choices that answer it
public class DialogueNode {
	public string nodeText = "";
	public List<DialogueChoice> choices = new List<DialogueChoice>();

	public void addChoice(DialogueChoice choice){
		choices.Add(choice);
	}
}
