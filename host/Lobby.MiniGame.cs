// The lobby's mini game button and its chooser popup: the two games, each with its clear-info rows
// and its entry button, and the coupon count.
using UnityEngine;

namespace Host
{
    public static partial class Lobby
    {
        /// <summary>
        /// Gives the lobby a MiniGame button that opens the chooser through
        /// cManagerMainScene._PopupCreate, the way the achievement icon opens its popup.
        /// </summary>
        private static void PlaceMiniGame(cManagerMainScene main)
        {
            GameObject button = Scenes.Button("MiniGame", main.transform, main, "_PopupCreate");
            // The chooser's prefab becomes the parameter of the button's first click delegate, so
            // _PopupCreate receives the popup to show.
            button.GetComponent<UIButton>().onClick[0].parameters = new object[] { Engine.Asset(PopupMiniGame) };
        }

        private static GameObject PopupMiniGame()
        {
            cPopupMiniGame popup = Scenes.Make<cPopupMiniGame>("PopupMiniGame");
            // The coupon label, the no-coupon sprite and both enter buttons belong to this second
            // script on the popup object, while the game buttons and Close target cPopupMiniGame
            // itself.
            cPopupMiniGameInPopup entry = popup.gameObject.AddComponent<cPopupMiniGameInPopup>();
            entry._labelState = Scenes.Make<UILabel>("Coupon", popup.transform);
            entry._spriteCoupon = Scenes.Make<UI2DSprite>("NoCoupon", popup.transform);
            entry._spriteCoupon.gameObject.SetActive(false);
            Scenes.Button("Close", popup.transform, popup, "_Close");

            popup._ObjBallGame = Scenes.Button("BallGame", popup.transform, popup, "_PopupCreateBallGame");
            popup._ObjBallGameClearInfo = Scenes.Make("BallGameClearInfo", popup.transform);
            Scenes.Button("EnterBallGame", popup._ObjBallGameClearInfo.transform, entry, "_EnterBallGame");
            // Starting inactive also hides the EnterBallGame button, because it is a child of this
            // object.
            popup._ObjBallGameClearInfo.SetActive(false);

            popup._ObjDefenceGame = Scenes.Button("DefenceGame", popup.transform, popup, "_PopupCreateDefenceGame");
            // The tween is added switched off, so it does not move the button when the popup
            // appears.
            popup._ObjDefenceGame.AddComponent<TweenPosition>().enabled = false;
            popup._ObjDefenceGameClearInfo = Scenes.Make("DefenceGameClearInfo", popup.transform);
            Scenes.Button("EnterDefenceGame", popup._ObjDefenceGameClearInfo.transform, entry, "_EnterDefenceGame");
            popup._ObjDefenceGameClearInfo.SetActive(false);
            return popup.gameObject;
        }
    }
}
