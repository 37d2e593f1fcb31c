/// <summary>
/// The door of levels 4, 6 and 21: L13_door's door, which OpenClose also toggles.
/// </summary>
public class Door2Controller : L13_door {

	public void OpenClose() {
		OpenDoor();
	}
}
