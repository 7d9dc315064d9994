/*
 * Holds references to a Statistics view and a Scenario and has no behaviour.
 */
using UnityEngine;

public class PlayerStatistics : MonoBehaviour
{
    public Statistics statistics;

    public Scenario scenario;
}
