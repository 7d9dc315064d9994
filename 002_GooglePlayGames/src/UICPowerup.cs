/// <summary>
/// The indicator shown while a power-up is active.
/// </summary>
public class UICPowerup : UIContent {
}
