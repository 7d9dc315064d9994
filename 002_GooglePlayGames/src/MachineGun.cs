/*
 * Behaves exactly as Cannon and adds nothing of its own.
 */
using UnityEngine;

public class MachineGun: Cannon {
}
