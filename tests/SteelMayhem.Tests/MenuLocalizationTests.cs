/*
 * Tests localization with the shipped texts. On first run, labels take the text and font of the
 * device language, and that language is saved. A saved language overrides the device language.
 * Every table answers "???" for a missing key.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuLocalizationTests : GameTest {

	/// <summary>
	/// The boot scene's manager with the shipped texts, each language with its Main font.
	/// </summary>
	static UIFont[] Fonts () {
		LocalizationManager manager = Scenes.Localization();
		// Each localization gets one font of its own, indexed like the localizations. The kerning
		// list is set before Fill.
		UIFont[] fonts = new UIFont[manager.localizations.Length];
		for (int i = 0; i < fonts.Length; i++) {
			Localization.Font font = new Localization.Font();
			font.font = fonts[i] = Make<UIFont>("Font" + i);
			fonts[i].perCharacterKerning = new List<UIFont.CharacterKerning>();
			fonts[i].Fill();
			manager.localizations[i].fonts = new Localization.Font[] { font };
		}
		return fonts;
	}

	[Fact]
	public void LabelsTakeTheTextAndFontOfTheDeviceLanguageOnFirstRun () {
		// Russian device language with no saved choice, as on a first run.
		Engine.systemLanguage = SystemLanguage.Russian;
		UIFont[] fonts = Fonts();
		GameObject label = new GameObject("Label");
		// The label is switched on only after its key is set, so the key is already present when
		// the label wakes.
		label.active = false;
		label.AddComponent<LocalizationConfig>().key = "level_text";
		label.active = true;

		UITextRenderer text = label.GetComponent<UITextRenderer>();
		// The label shows the Russian text in the second localization's font, and language 1 is
		// saved to PlayerPrefs.
		Assert.Equal("Уровень", text.text);
		Assert.Same(fonts[1], text.font);
		Assert.Equal(1, PlayerPrefs.GetInt("Language"));
	}

	[Fact]
	public void TheSavedLanguageWinsAndEveryTableReadsQuestionMarksForAMissingKey () {
		Engine.systemLanguage = SystemLanguage.Russian;
		// The saved language 0 wins over the Russian device language.
		PlayerPrefs.SetInt("Language", 0);
		Scenes.Localization();

		Assert.Equal("Machine gun", LocalizationManager.GetItemDataByKey("MGun").title);
		Assert.Equal("Survive every enemy wave.", LocalizationManager.GetMissionDataByKey("m01").task);
		Assert.Equal("Shop", LocalizationManager.GetDiscountDataByKey("DefaultDiscount").text);
		// Each of the four tables answers "???" for a key it does not hold.
		Assert.Equal("???", LocalizationManager.GetCommonDataByKey("none").title);
		Assert.Equal("???", LocalizationManager.GetItemDataByKey("none").title);
		Assert.Equal("???", LocalizationManager.GetMissionDataByKey("none").title);
		Assert.Equal("???", LocalizationManager.GetDiscountDataByKey("none").text);
	}
}
