/*
 * The ordered responses of one dialogue; a choice's indexToGoTo picks one through getANodeByIndex.
 */
using System.Collections.Generic;

public class DialogueTree {
	public List<DialogueNode> responses = new List<DialogueNode>();

	public void addAReponse(DialogueNode node){
		responses.Add(node);
	}

	public DialogueNode getANodeByIndex(int index){
		return responses[index];
	}
}
