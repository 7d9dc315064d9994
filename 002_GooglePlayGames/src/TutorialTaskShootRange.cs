/*
 * A tutorial step with no behavior of its own beyond TutorialTask.
 */
using UnityEngine;

public class TutorialTaskShootRange : TutorialTask {

}
