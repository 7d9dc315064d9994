/*
 * Base for progress displays; subclasses decide how a progress value is shown.
 */
using UnityEngine;

public abstract class ProgressBar : AObject {
	public abstract void SetProgress(float progress);
}
