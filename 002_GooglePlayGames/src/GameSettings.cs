/*
 * Lets the player tune movement, aiming and joystick values at runtime. Each time the screen
 * appears, Init looks up the current player's robot movement, weapon aim, joystick controls and
 * aim manager, and the value checkers are seeded from them. The back button copies the checker
 * values back into those objects and leaves the screen, so Init must have run before it is
 * pressed.
 */
using UnityEngine;

public class GameSettings : UIScreenElement {
    public UISoundSettings soundSettings;

    public UIValueChecker moveSPD;
    public UIValueChecker moveASPD;
    public UIValueChecker moveJDZ;
    public UIValueChecker aimASPD;
    public UIValueChecker aimJDZ;
    public UIValueChecker aimALCK;
    public UIValueChecker aimRDL;

    public UIButton backButton;

    RallyPointMovement movement;
    UnitJoystickMove unitMoveControl;
    RobotWeaponAim aim;
    UnitJoystickAutoAim unitAimControl;
    AimManager aimManager;

    void Start() {
        backButton.onClicked += a => {
            movement.movementSpeed = new Interval(moveSPD.val);
            movement.rotateAngle = new Interval(moveASPD.val);
            unitMoveControl.deadZone = moveJDZ.val;

            aim.rotateSpeed = aimASPD.val;
            aimManager.directionAngle = aimALCK.val;
            aim.rotateDelay = aimRDL.val;
            unitAimControl.deadZone = aimJDZ.val;

            screen.Back();
        };
    }

    void Init() {
        Player player = Player.current;
        var robot = player.unit as Robot;

        if (robot != null) {
            // If the unit is not a Robot or a cast fails, these fields stay at their earlier
            // values or null, but the reads in ViewDidAppear need them set.
            movement = robot.movement as RallyPointMovement;
            aim = robot.weapon.aimBehaviour as RobotWeaponAim;
        }

        var control = player.GetComponent<UnitControl>();

        if (control) {
            unitMoveControl = control.unitMoveControl as UnitJoystickMove;
            unitAimControl = control.unitAimControl as UnitJoystickAutoAim;
        }

        aimManager = AimManager.current;
    }

    public override void ViewDidAppear() {
        Init();
        
        soundSettings.UpdateCheckBoxes();

        // Only the interval's min is shown, and the write-back builds a new Interval from that
        // single value.
        moveSPD.Init(movement.movementSpeed.min);
        moveASPD.Init(movement.rotateAngle.min);
        moveJDZ.Init(unitMoveControl.deadZone);

        aimASPD.Init(aim.rotateSpeed);
        aimALCK.Init(aimManager.directionAngle);
        aimRDL.Init(aim.rotateDelay);
        aimJDZ.Init(unitAimControl.deadZone);
    }
}
