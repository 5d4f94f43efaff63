// The shop's free pick and video rubies. The pick sign opens the pick popup: cPickManager with its
// twelve cPick cards (Card0..Card11), the pick button with its count label, the reset time and the
// close button; an opened card shows its prize in PopupPickEffect (cPopupShopEffectGift), closed by
// a tap on PickResult once its item has moved in. The RubyVideo button plays a rewarded video, and
// PopupRewardRuby tells of the rubies (the back key closes it).
using UnityEngine;

namespace Host
{
    public static partial class Lobby
    {
        private static void PlacePick(cShopManager shop, Transform view)
        {
            shop._pickAni.gameObject.AddComponent<BoxCollider2D>();
            EventDelegate.Add(shop._pickAni.gameObject.AddComponent<UIButton>().onClick, new EventDelegate(shop, "_CreatePopupPick"));
            shop._popupPick = Engine.Asset(PopupPick);

            Scenes.Button("RubyVideo", view, shop, "_AddAbsRuby").transform.localPosition = new Vector3(0f, -1900f);
            shop._popupRewardRuby = Engine.Asset(() => Scenes.Make("PopupRewardRuby"));
        }

        // The board's children are its cards and nothing else: the manager lists them by index.
        private static GameObject PopupPick()
        {
            GameObject root = Scenes.Make("PopupPick");
            cPickManager board = Scenes.Make<cPickManager>("PickBoard", root.transform);
            board._rootGameobj = root;
            for (int i = 0; i < 12; i++) PickCard(i, board.transform);
            GameObject button = Scenes.Button("PickButton", root.transform, board, "_Active");
            button.transform.localPosition = new Vector3(0f, -600f);
            board._activeButtonSprite = button.AddComponent<UISprite>();
            board._ani = button.AddComponent<Animator>();
            board._labelpickCount = Scenes.Make<UILabel>("PickCount", button.transform);
            board._labelTime = Scenes.Make<UILabel>("PickTime", root.transform);
            board._PopupShopEffect = Engine.Asset(PopupPickEffect);
            Scenes.Button("Close", root.transform, board, "_Close");
            return root;
        }

        // A card: its prize's icon and label under the cover, and the shade of a card not yet activated.
        private static void PickCard(int index, Transform board)
        {
            cPick card = Scenes.Make<cPick>("Card" + index, board);
            card.transform.localPosition = new Vector3((index % 4 - 1.5f) * 150f, -(index / 4) * 180f);
            card.gameObject.AddComponent<BoxCollider2D>();
            card._spriteicon = Scenes.Make<UISprite>("Icon", card.transform);
            card._labelValue = Scenes.Make<UILabel>("Prize", card.transform);
            card._spritebackground = Scenes.Make<UISprite>("Cover", card.transform);
            card._spriteDisabled = Scenes.Make<UISprite>("Shade", card.transform);
        }

        // The reveal: a gift box while the effect plays; at its tenth frame the prize (Item) and the
        // first prize fade in, and once the item has moved in a tap on PickResult closes the popup.
        private static GameObject PopupPickEffect()
        {
            cPopupShopEffectGift popup = Scenes.Make<cPopupShopEffectGift>("PopupPickEffect");
            Transform t = popup.transform;
            popup._effect = Scenes.Make<UI2DSpriteAnimation>("Effect", t);
            popup._effect.gameObject.AddComponent<UI2DSprite>();
            popup._effect.loop = false;
            popup._effect.frames = new Sprite[12];
            for (int i = 0; i < popup._effect.frames.Length; i++) popup._effect.frames[i] = new Sprite { name = "PickEffect_" + i };
            popup._object = Scenes.Make("GiftBox", t);

            popup._item = Scenes.Make("Item", t);
            FadeIn(popup._item);
            TweenPosition move = popup._item.AddComponent<TweenPosition>();
            move.from = new Vector3(0f, -50f);
            move.duration = 0.5f;
            EventDelegate.Add(move.onFinished, new EventDelegate(popup, "_FinshEnd"));
            popup._item.SetActive(false);

            popup._FirstPrizeObject = Scenes.Make<UIWidget>("FirstPrize", t);
            FadeIn(popup._FirstPrizeObject.gameObject);
            popup._FirstGiftCheck = Scenes.Make("FirstPrizeWon", popup._FirstPrizeObject.transform);
            popup._FirstGiftCheck.SetActive(false);
            popup._FirstPrizeObject.gameObject.SetActive(false);

            popup._TitleLabel = Scenes.Make<UILabel>("PickTitle", t);
            popup._Button = Scenes.Button("PickResult", t, popup, "_TouchEnable").GetComponent<UIButton>();
            popup._Button.enabled = false;
            return popup.gameObject;
        }

        private static void FadeIn(GameObject go)
        {
            TweenAlpha fade = go.AddComponent<TweenAlpha>();
            fade.from = 0f;
            fade.duration = 0.5f;
        }
    }
}
