// A plain stand-in for the game's ads manager: no ad service runs here, so each call only says
// where an ad would be shown.
using UnityEngine;

public class ADSmana : MonoBehaviour
{
    public static ADSmana Instance = new ADSmana();

    public void Levelquit()
    {
        print("ad shown: Levelquit");
    }

    public void Levelpause()
    {
        print("ad shown: Levelpause");
    }
}
