/*
 * A message naming a popup type and a scroll direction; both are set in the constructor and read
 * through getters.
 */
using UnityEngine;

public class ScrollPopupEvent
{
    private string PopupType;
    private ScrollPopupEventDirection Direction;

    public ScrollPopupEvent(string popupType, ScrollPopupEventDirection direction) {
        this.PopupType = popupType;
        this.Direction = direction;
	}

	public string GetPopupType() {
	    return this.PopupType;	
	}

	public ScrollPopupEventDirection GetDirection() {
	    return this.Direction;	
	}

}
