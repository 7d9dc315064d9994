/*
 * Marks a spot on the stage map: Init creates a map button there for a mission and raises
 * onMissionSelected with that mission when it is clicked.
 */
using UnityEngine;

public class StageScreenPoint : AObject {
	public Scene scene;
	public GameObject mapButtonPrefab;
	private MissionInfo mission;
	
	private MapButton mapButton;
	
	private const float RADUIS = 20f;
	
	public event System.Action<MissionInfo> onMissionSelected;
	
	public void Init(StageScreen screen, MissionInfo mission) {
		// ResetPoint clears mapButton, so a fresh button is built on every Init.
		ResetPoint();
	
		this.mission = mission;
		if (mapButton == null) {
			GameObject buttonObject = (GameObject)Instantiate(mapButtonPrefab, position, rotation);
			// Parented under the screen so StageScreen.Init finds and destroys it on the next
			// refresh.
			buttonObject.transform.parent = screen.transform;
			mapButton = buttonObject.GetComponent<MapButton>();
			mapButton.button.Register();
			mapButton.button.onClicked += OnButtonClicked;
			mapButton.Init(mission);
		}
	}
	
	void OnButtonClicked(UIButton button) {
		if (onMissionSelected != null) onMissionSelected(mission);
	}
	
	public void ResetPoint() {
		// Detaches the click handler before destroying the button and nulls the reference so the
		// next Init creates a new one.
		if (mapButton != null) {
			mapButton.button.onClicked -= OnButtonClicked;
			Destroy(mapButton.gameObject);
			mapButton = null;
		}
	}
	
    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        // Draws the point in the editor as a green sphere of radius 20 while selected.
        Gizmos.DrawSphere(transform.position, RADUIS);
    }
}
