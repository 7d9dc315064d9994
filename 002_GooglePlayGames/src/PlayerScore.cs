/*
 * Tracks one mission run. It counts unit kills from FragsController, adds up cash through AddCash,
 * and ends the run once, on a scenario finish or on the player's death, whichever comes first.
 * Complete records the result and schedules End after DELAY. End pauses the game, grants the
 * rewards on success, and then shows the level-up screen if the level rose, or else the
 * statistics. After a winning finish, bonuses near the unit are collected 1.5 s later.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerScore : PlayerListener
{
    /// <summary>
    /// DELAY is the number of seconds between the result and End. COLLECT_RADIUS is the distance
    /// used to collect bonuses.
    /// </summary>
    private const float DELAY = 3.0f;
    private const float COLLECT_RADIUS = 30.0f;

    private Scenario scenario;

    private int kills;
    private int cash;

    private bool status;
    private bool completed;

    private MissionInfo currentMission;

    private FragsController fragsController;

    private PlayerInfo playerInfo;

    private UIScreen screenCache;
    private UIScreen screen
    {
        get
        {
            if (this.screenCache == null)
            {
                this.screenCache = UIScreen.current;
            }
            return this.screenCache;
        }
    }

    private Unit unit;

    private int oldLevel;
    private int newLevel;

    public static PlayerScore current
    {
        get
        {
            GameObject player = GameObject.FindWithTag("Player");
            return player != null ? player.GetComponent<PlayerScore>() : null;
        }
    }

    private void Start()
    {
        this.scenario = Scenario.Find();
        this.scenario.onFinished += this.OnScenarioFinished;
    }

    /// <summary>
    /// Runs for each new unit. It subscribes to the unit's death, re-subscribes the frag handler
    /// once, records the starting level for End, and increments the mission's play count.
    /// </summary>
    public override void OnUnitSet(Unit unit)
    {
        if (unit == null) return;

        this.unit = unit;
        this.unit.onDestroyed += this.OnPlayerDestroyed;

        this.playerInfo = PlayerInfo.current;

        this.fragsController = FragsController.Find();
        this.fragsController.onAddedFragBonus -= this.OnAddedFragBonus;
        this.fragsController.onAddedFragBonus += this.OnAddedFragBonus;

        this.currentMission = MissionInfo.current;

        this.oldLevel = this.newLevel = this.playerInfo.level.value;
        this.currentMission.playTimes++;

        Metrics.MissionStarted(this.currentMission.name, this.playerInfo.level.value, this.playerInfo.playerType);
    }

    private void OnAddedFragBonus(FragsController.FragType fragType)
    {
        // Only frags of type Unit count as kills.
        if (fragType == FragsController.FragType.Unit) this.kills++;
    }

    private void OnScenarioFinished(Scenario scenario, bool complete)
    {
        // A win after the mission has already ended (the unit died) is not counted.
        if (complete && !this.completed)
        {
            Metrics.MissionComplete(this.currentMission.name, this.playerInfo.level.value, scenario.timer.current, this.playerInfo.playerType);

            // Invoked by name 1.5 s later. Complete schedules End right after with a 3 s delay, so
            // the bonuses are collected 1.5 s before End pauses the game.
            this.Invoke("CollectBonuses", 1.5f);
        }

        this.Complete(complete);
    }

    private void OnPlayerDestroyed(Target unit)
    {
        // Switches the screen to "None" as soon as the unit dies.
        this.screen.Show("None");

        unit.onDestroyed -= this.OnPlayerDestroyed;

        this.Complete(false);

        Metrics.PlayerKilled(this.currentMission.name, this.playerInfo.level.value, this.scenario.timer.current, unit.position, this.playerInfo.playerType);
    }

    /// <summary>
    /// Both a scenario finish and player death call this; the first call sets status and schedules
    /// End, later calls are ignored.
    /// </summary>
    private void Complete(bool success)
    {
        // Logs even the calls that the guard below ignores.
        Debug.Log("complete " + success);
        if (this.completed) return;
        this.completed = true;
        this.status = success;

        // Without a current mission, End is never scheduled.
        if (this.currentMission != null) this.Invoke("End", DELAY);
    }

    private void End()
    {
        if (this.playerInfo != null && this.currentMission != null)
        {
            Game.pause = true;
            SoundManager.current.Pause();

            // Rewards, completion and kill leaderboard frags are granted only on success.
            if (this.status == true)
            {
                this.currentMission.complete = true;
                this.playerInfo.AddExp(this.currentMission.expReward);
                this.playerInfo.Income(this.currentMission.moneyReward, Operation.MissionComplete);
                AppVersion.completedMissions++;
                FragsLeaderboard.Find().AddFrags(this.kills);
            }

            // The collected cash is reported whether the run was won or lost.
            Metrics.MoneyChange("MoneyCash+", Operation.Mission, cash, playerInfo.level.value, playerInfo.playerType);

            this.newLevel = this.playerInfo.level.value;
            // For example, with oldLevel 4, AddExp raising the level to 5 leads to the level-up
            // screen.
            if (this.newLevel > this.oldLevel)
            {
                this.ShowLevelup();
            }
            else
            {
                this.ShowStatistics();
            }
        }
    }

    private void CollectBonuses()
    {
        // Collects each Bonus-tagged object whose distance from the unit Utils.IsDistanceLow
        // accepts for COLLECT_RADIUS.
        GameObject[] bonusList = GameObject.FindGameObjectsWithTag("Bonus");

        foreach (GameObject bonusObject in bonusList)
        {
            Bonus bonus = bonusObject.GetComponent<Bonus>();

            if (bonus != null && Utils.IsDistanceLow(this.unit.position, bonus.position, COLLECT_RADIUS))
            {
                bonus.Get();
            }
        }
    }

    private void ShowLevelup()
    {
        Levelup levelup = Levelup.current;

        if (levelup != null)
        {
            ShopData shopData = ShopData.current;
            // Levels are indexed from 0, so level 5's reward is levels[4].
            Money levelReward = this.playerInfo.levels[this.newLevel - 1].reward;
            List<Item> unlockItems = shopData.GetItemsByLevel(this.newLevel);
            // Only the first item unlocked at this level is shown, or null when none is unlocked.
            levelup.Setup(this.newLevel, levelReward, unlockItems.Count > 0 ? unlockItems[0] : null);
            // Pressing OK on the level-up screen moves on to the statistics.
            levelup.okButton.onClicked += delegate(UIButton btn) { this.ShowStatistics(); };

            // The level reward is paid only when a Levelup screen exists.
            this.playerInfo.Income(levelReward, Operation.LevelUp);
        }

        if (this.screen != null)
        {
            this.screen.Show("Levelup");
        }
    }
    private void ShowStatistics()
    {
        Statistics statistics = Statistics.current;
        if (statistics != null)
        {
            statistics.Setup(this.status, this.scenario.timer.current, this.kills, this.cash, this.currentMission);
        }

        if (this.screen != null)
        {
            this.screen.Show("Statistics");
        }
    }

    /// <summary>
    /// The total is reported in End's metrics and on the statistics screen.
    /// </summary>
    public void AddCash(int count)
    {
        this.cash += count;
    }
}
