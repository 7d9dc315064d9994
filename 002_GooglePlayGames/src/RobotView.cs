/*
 * Holds the part names given by Init for RobotSkin to show.
 */
using UnityEngine;
using System.Collections.Generic;

public class RobotView: UnitView {

	public List<string> parts { get; private set; }

	public void Init(List<string> parts) {
		this.parts = parts;
	}
}
