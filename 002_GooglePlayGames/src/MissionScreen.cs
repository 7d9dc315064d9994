/*
 * Mission stage browser. Prev and next step Game.currentStageIndex through stageScreens, hiding
 * the old stage and initialising the new one, and each appearance also checks for a new discount
 * to offer. Start counts visits in PlayerPrefs and calls MyCBManager.Show every loadToShow visits.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionScreen : UIScreenElement
{
    public const int loadToShow = 2;
    public List<StageScreen> stageScreens;
    public UIButton backButton;
    public UIButton armoryButton;
    public UIButton prevButton;
    public UIButton nextButton;

    public static int loadCount = 0;

    void Start()
    {
        // Example: with loadToShow 2, a stored count of 1 becomes 2, so Show runs and 0 is stored;
        // a stored 0 becomes 1 and is stored as is.
        loadCount = PlayerPrefs.GetInt("ToShowAds", 0);

        loadCount++;
        Debug.Log("Ads will shown in :" + (loadToShow-loadCount));

        if (loadCount >= loadToShow)
        {
            MyCBManager.Show();
            loadCount = 0;
        }

        PlayerPrefs.SetInt("ToShowAds", loadCount);
        PlayerPrefs.Save();

        backButton.onClicked += a =>
        {
            screen.Show("Loading");
            Game.LoadLevelAsync(Scene.Main);
        };

        nextButton.onClicked += a =>
        {
            // The current stage is hidden before the index moves, since SetScreen only initialises
            // the new one.
            stageScreens[Game.currentStageIndex].show = false;
            Game.currentStageIndex++;
            SetScreen();
        };

        prevButton.onClicked += a =>
        {
            stageScreens[Game.currentStageIndex].show = false;
            Game.currentStageIndex--;
            SetScreen();
        };

        armoryButton.onClicked += a =>
        {
            screen.Show("Armory");
        };
    }

    private void SetScreen()
    {
        stageScreens[Game.currentStageIndex].Init();
        // The buttons are hidden at both ends, which keeps the index inside stageScreens.
        prevButton.show = Game.currentStageIndex > 0;
        nextButton.show = Game.currentStageIndex + 1 < stageScreens.Count;
    }

    public override void ViewDidAppear()
    {
        SetScreen();
        CheckDiscount();
    }

    private void CheckDiscount()
    {
        DiscountManager discountManager = DiscountManager.Find();
        if (discountManager != null)
        {
            Discount discount = discountManager.GetCurrentDiscount();
            if (discount.state == Discount.State.New)
            {
                DiscountDialog discountDialog = UIScreenElement.Find<DiscountDialog>();
                // Subscribing here and unsubscribing in the handler gives one response per OK
                // press.
                discountDialog.onOkButtonClicked += OnDiscountDialogOkButtonClicked;
                discountDialog.Show(discount);
            }
        }
    }

    private void OnDiscountDialogOkButtonClicked(DiscountDialog discountDialog)
    {
        // OK starts the discount, goes back from the dialog and opens the cash shop for Cash.
        discountDialog.discount.StartDiscount();
        discountDialog.onOkButtonClicked -= OnDiscountDialogOkButtonClicked;
        screen.Back();
        CashShopScreen.Show(Money.Type.Cash);
    }
}
