/*
 * Holds the scene's help items. HelpItem names eight help topics, and Awake does nothing.
 */
using UnityEngine;

public class GameHelpScreen : MonoBehaviour
{
    public enum HelpItem
    {
        Piano,
        Multiplier,
        Messages,
        Strings,
        SuperAttacks,
        Pause,
        Score,
        Power
    }

    public GameHelpItem[] helpItems;
    
	void Awake()
	{}
}
