/// <summary>
/// Holds static fields shared between scripts as global game state. These include the swipe flags
/// that the swipe detector sets and clears, turn, camera and power flags, distance and score
/// counters, social login values, and sound settings. Static fields outlive scene loads, so each
/// value stays until some script writes it again.
/// </summary>
public class levelstats {
    public static bool playerRotatedLeft;

    public static bool playerRotatedRight;

    public static int angleOfPlayer;

    public static bool swipe_left;
    public static bool swipe_right;
    public static bool swipe_up;
    public static bool swipe_down;

    public static bool swipToTurnLeft;
    public static bool swipToTurnRight;


    public static bool cameraRotation;
    public static bool disablePlayerMovenment;
    public static bool enableAutoRotate;
    public static bool Jump;
    public static bool destroyAll;

    public static int Coins;

    public static bool enableSlerp;

    public static bool enteredToPower;

    public static float meters;
    public static float WithOutCollisionmeters;

    public static string fb_id;
    public static string fb_name;
    public static int TotalFriendsCount;
    public static int MaxFriendsCount = 10;

    public static float score;
    public static int HighScore;

    public static int powerTime;


    public static bool skid;

    public static bool SoundOn;


    public static bool FBButtonClicked;

    public static bool TwitterClicked;


    public static bool soundTick = true;

   
    
}
