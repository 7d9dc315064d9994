using UnityEngine;

/// <summary>
/// Unit-робот класса
/// </summary>
public class Robot : Unit
{
	/// <summary>
	/// Перегрузка метода нанесения урона
	/// </summary>
	/// <param name="damage">Урон</param>
	public override void Hit(Damage damage)
	{
		// OnHit and the critical-armour check run only when Apply returns true, so a rejected hit
		// never raises either event.
		if (armor.Apply(damage)) {
			OnHit();
			// Uses <= 0, so armour pushed below zero still counts as critical, and every later
			// accepted hit at zero raises the event again.
			if (armor.rate <= 0)
				OnArmorCritical();
		}
	}

	/// <summary>
	/// Событие возникающее когда уровень брони становится равным 0
	/// </summary>
	public event System.Action<Robot> onArmorCritical;

	/// <summary>
	/// Метод отвечает за уничтожение юнита
	/// </summary>
	public void Die()
	{
		Explosion();
	}

	/// <summary>
	/// Метод отвечает за "визуальное" восстановление юнита
	/// Следует вызывать вместе с восстановлением хп
	/// </summary>
	public void Revive()
	{
		// Resets only the armour injury state; hit points are restored elsewhere.
		armor.ResetInjury();
	}

	/// <summary>
	/// Событие вызываемое когда броня робота становиться равной нулю
	/// </summary>
	private void OnArmorCritical()
	{
		// Copying the null check keeps the raise from throwing when nobody has subscribed.
		if (onArmorCritical != null)
			onArmorCritical(this);
	}
}
