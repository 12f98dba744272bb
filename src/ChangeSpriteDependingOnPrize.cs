/*
 * Shows the prize graphic for the finished lottery round by setting this object's UISprite name.
 * GameManager calls SetPrizeSprites after the round, and the method picks one of ten inspector-set
 * names. The choice uses two values: the static match count from GameManager and the "Language"
 * string saved in PlayerPrefs. Awake must run before SetPrizeSprites, because the cached UISprite
 * is assigned there.
 */
using UnityEngine;

public class ChangeSpriteDependingOnPrize : MonoBehaviour {

    private UISprite spriteToChange;

    /// <summary>
    /// English sprite names, one per match count. win0 is the one used when there are zero matches.
    /// </summary>
    public string win0;
    public string win1;
    public string win2;
    public string win3;
    public string win4;

    /// <summary>
    /// Spanish counterparts, used only when the saved language is exactly "Spanish".
    /// </summary>
    public string gano0;
    public string gano1;
    public string gano2;
    public string gano3;
    public string gano4;

	void Awake () {

        spriteToChange = GetComponent<UISprite>();
	}

    /// <summary>
    /// Reads the match count and the language again on every call. A count outside 0 to 4, or a
    /// language other than the two exact strings, leaves the current sprite as it is. Example: 2
    /// matches with "English" shows win2.
    /// </summary>
    public void SetPrizeSprites()
    {

        if (GameManager.amountOfCoincideces == 0)
        {

            if (PlayerPrefs.GetString("Language") == "Spanish")
            {

                spriteToChange.spriteName = gano0;
            }


            else if (PlayerPrefs.GetString("Language") == "English")
            {

                spriteToChange.spriteName = win0;
            }
        }

        else if (GameManager.amountOfCoincideces == 1)
        {

            if (PlayerPrefs.GetString("Language") == "Spanish")
            {

                spriteToChange.spriteName = gano1;
            }


            else if (PlayerPrefs.GetString("Language") == "English")
            {

                spriteToChange.spriteName = win1;
            }

        }

        else if (GameManager.amountOfCoincideces == 2)
        {

            if (PlayerPrefs.GetString("Language") == "Spanish")
            {

                spriteToChange.spriteName = gano2;
            }


            else if (PlayerPrefs.GetString("Language") == "English")
            {

                spriteToChange.spriteName = win2;
            }

        }

        else if (GameManager.amountOfCoincideces == 3)
        {

            if (PlayerPrefs.GetString("Language") == "Spanish")
            {

                spriteToChange.spriteName = gano3;
            }


            else if (PlayerPrefs.GetString("Language") == "English")
            {

                spriteToChange.spriteName = win3;
            }

        }

        else if (GameManager.amountOfCoincideces == 4)
        {

            if (PlayerPrefs.GetString("Language") == "Spanish")
            {

                spriteToChange.spriteName = gano4;
            }


            else if (PlayerPrefs.GetString("Language") == "English")
            {

                spriteToChange.spriteName = win4;
            }

        }

    }


}
