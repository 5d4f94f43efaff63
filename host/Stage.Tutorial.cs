// Stage 1_1's tutorial: the prefab Prefabs/GameScene/GameTutorial (cTutorial, with the tap sound
// and the tip popup) that cMainGame copies until 1_1 is cleared; the "!" art of its markers is
// the lobby's (Lobby.Prefabs).
using UnityEngine;

namespace Host
{
    public static partial class Stage
    {
        private static void RegisterTutorial()
        {
            Engine.RegisterPrefab("Prefabs/GameScene/GameTutorial", () =>
            {
                cTutorial tutorial = Scenes.Make<cTutorial>("GameTutorial");
                tutorial._uitutoclip = new AudioClip { name = "UITutorial" };
                tutorial._popupTutorial = Engine.Asset(Lobby.PopupTutorial).GetComponent<cPopupTutorial>();
                return tutorial.gameObject;
            });
        }
    }
}
