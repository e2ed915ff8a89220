/*
 * Turns drags on the look area into a running look position and a per-drag delta for
 * MainGUIController. Both are scaled by 0.3 while sniping and divided by five times the dpi, or by
 * the screen height when the dpi is unknown.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class LookFieldController : MonoBehaviour , IDragHandler, IEndDragHandler {

	static Vector2 currentLook;
	public void OnDrag(PointerEventData eventData){
		float multiply = 1;
		if(MainGUIController.Instance.snipe) multiply = 0.3f;

		currentLook.x += eventData.delta.x*multiply;		
		currentLook.y += eventData.delta.y*multiply;
		
		float screen = Screen.height;
		if(Screen.dpi == 0)
					screen = Screen.height;
		else
					screen = Screen.dpi*5;
		MainGUIController.Instance.deltaLookVector = -(eventData.delta / screen *45* 10)*multiply;

		MainGUIController.Instance.lookUpdatePosition = (currentLook / screen*45*10) ;
	}

	/// <summary>
	/// Ending a drag zeroes the delta but keeps the accumulated look position.
	/// </summary>
	public void OnEndDrag(PointerEventData eventData){
		MainGUIController.Instance.deltaLookVector = Vector2.zero;
	}
}
