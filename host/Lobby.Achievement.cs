// The lobby's achievement icon opens the achievement popup (cPopupAchievement) through
// cManagerMainScene._PopupCreate, with the popup's prefab as the button's parameter. The popup lists
// one row (cAchievement) per achievement; each row's claim button is named Claim<index>.
using UnityEngine;

namespace Host
{
    public static partial class Lobby
    {
        private static void PlaceAchievement(cManagerMainScene main)
        {
            EventDelegate open = new EventDelegate(main, "_PopupCreate") { parameters = new object[] { Engine.Asset(PopupAchievement) } };
            EventDelegate.Add(main._objAchievement.AddComponent<UIButton>().onClick, open);
        }

        // The list's grid is switched on by the popup once its rows are in.
        private static GameObject PopupAchievement()
        {
            cPopupAchievement popup = Scenes.Make<cPopupAchievement>("PopupAchievement");
            popup._scrollview = Scenes.Make<UIGrid>("AchievementList", popup.transform).transform;
            popup._scrollview.GetComponent<UIGrid>().enabled = false;
            Scenes.Button("Close", popup.transform, popup, "_Close");
            return popup.gameObject;
        }

        // One row: icon, title, description, "count/tier" and its bar, and the claim button that
        // shows the tier's rubies (or the done mark): its on look is the button, its off look is not.
        private static GameObject AchievementRow()
        {
            cAchievement row = Scenes.Make<cAchievement>("View (1)");
            Transform t = row.transform;
            row._Icon = Scenes.Make<UI2DSprite>("Icon", t);
            row._LabelTitle = Scenes.Make<UILabel>("Title", t);
            row._LabelState = Scenes.Make<UILabel>("Description", t);
            row._LabelProgress = Scenes.Make<UILabel>("Count", t);
            row._Progress = Scenes.Make<UI2DSprite>("Bar", t);
            Transform claim = Scenes.Make("Reward", t).transform;
            row._Button_False = Scenes.Make("ClaimOff", claim);
            row._Button_False.SetActive(false);
            row._Button_True = Scenes.Button("Claim", claim, row, "_ButtonEvent");
            row._Button = row._Button_True.GetComponent<UIButton>();
            row._LabelButton = Scenes.Make<UILabel>("Gift", claim);
            row.gameObject.AddComponent<ListRow>()._button = row._Button_True;
            return row.gameObject;
        }
    }
}
