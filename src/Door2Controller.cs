/// <summary>
/// The door of levels 4, 6 and 21: L13_door's door. OpenDoor only opens it; OpenClose toggles it.
/// </summary>
public class Door2Controller : L13_door {

	bool open;

	public new void OpenDoor() {
		if (!open)
			OpenClose();
	}

	public void OpenClose() {
		open = !open;
		base.OpenDoor();
	}
}
