/*
 * Shows only the skin parts whose names appear in the equipped list and hides the rest; a null
 * list falls back to the four default parts.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class RobotSkin: MonoBehaviour {
	
	public RobotView robotView;

	public List<RobotSkinObject> parts;

	string[] defaultParts = { "Head1", "Body1", "Arms1", "Legs1" };

	void Start() {
		if (robotView != null)
			SwitchSkin(robotView.parts);
	}

	public void SwitchSkin(List<string> equippedParts) {
		// Everything is hidden first, so parts from a previous skin do not stay visible.
		foreach(RobotSkinObject part in parts)
			part.show = false;
		if (equippedParts == null)
			equippedParts = new List<string>(defaultParts);
		foreach(RobotSkinObject part in parts)
			foreach(string curPart in equippedParts)
				if (part.name.Equals(curPart))
					part.show = true;
	}

	[Serializable]
	public class RobotSkinObject {
		public GameObject obj;
		public string name = string.Empty;
		public bool show {
			set { obj.SetActiveRecursively(value); }
		}
	}
}
