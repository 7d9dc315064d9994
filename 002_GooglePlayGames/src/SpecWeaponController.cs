/*
 * Links skill buttons to skills: ActiveSkill puts a skill and its ammo into the button slot chosen
 * by the skill's type. A click on a button uses the skill in that slot and, if it fired, updates
 * the button's count, cooldown and disabled state.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Контроллер оружия
/// </summary>
public class SpecWeaponController : MonoBehaviour
{
	/// <summary>
	/// Доступные спец-оружия
	/// </summary>
	public Skill[] skills;

	/// <summary>
	/// Кнопки спец-оружия
	/// </summary>
	public List<UISkillButton> skillButtons;

	public Skill[] activeSkills { get; private set; }

	/// <summary>
	/// Контроллер оружия на сцене
	/// </summary>
	public static SpecWeaponController current
	{
		get
		{
			// The object is looked up by name on every read, so the result is null when no object
			// has that name.
			var go = GameObject.Find("SpecWeaponController");
			return go != null ? go.GetComponent<SpecWeaponController>() : null;
		}
	}

	void Start()
	{
		foreach (var skillButton in skillButtons)
			skillButton.onClicked += OnSkillButtonClicked;

		// One slot per button, indexed like skillButtons; ActiveSkill and clicks need Start to
		// have run first.
		activeSkills = new Skill[skillButtons.Count];
	}

	/// <summary>
	/// Активировать оружие
	/// </summary>
	/// <param name="skillIndex">Номер оружия</param>
	/// <param name="ammo">Боекомплект</param> 
	public void ActiveSkill(int skillIndex, int ammo)
	{
		var skill = skills[skillIndex];
		// The type value picks the slot, e.g. type 1 goes to skillButtons[1]; skillIndex only
		// picks from skills.
		var index = (int)skill.type;
		var skillButton = skillButtons[index];

		skill.ammo = ammo;
		activeSkills[index] = skill;
		skillButton.icon.texture = skill.icon;
		skillButton.count = skill.ammo;
		skillButton.SetCooldown(skill.cooldown);
		skillButton.disable = false;
	}

	void OnSkillButtonClicked(UISkillButton button)
	{
		var index = skillButtons.IndexOf(button);
		var skill = activeSkills[index];

		if (skill != null && skill.Use())
		{
			button.count = skill.ammo;
			button.SetCooldown(skill.cooldown);
			button.disable = skill.ammo <= 0;
		}
	}
}
