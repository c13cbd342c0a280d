using UnityEngine;

/// <summary>
/// On the damage text: receives deactive right after the text is shown.
/// </summary>
public class deactive_text : MonoBehaviour {

	public float time_shown=1;
	
	public void deactive(){
		Invoke("hide",time_shown);
	}
	
	void hide(){
		this.active=false;
	}
}
