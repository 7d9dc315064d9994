/*
 * Shows a money amount as plain integer text.
 */
using UnityEngine;

public class MoneyBar : MonoBehaviour 
{
	public UIText moneyText;

	public int money
	{
		set 
		{
			moneyText.text = value.ToString();
		}
	}
}
