/*
 * Holds one level entry: its number, experience threshold, reward and repair cost.
 */
using UnityEngine;

public class LevelInfo {
	public int value;
	public int exp;
	public Money reward;
	public Money repair;

	public LevelInfo (int value, int exp, Money reward, Money repair) {
		this.value = value;
		this.exp = exp;
		this.reward = reward;
		this.repair = repair;
	}
}
