/*
 * Swaps one baccarat side's three card faces to the cards of a result notification, one card per
 * call, so each call can serve as a step of a flip animation. Guest reads the even entries 0, 2
 * and 4 of result.cards, and Player reads the odd entries 1, 3 and 5. Each code is split into suit
 * (code / 100) and rank (code % 100) and turned into a texture name under Textures/Poker/.
 */
using Assets.Scripts.Manager.Common;
using Framework;
using System;
using UnityEngine;

/// <summary>
/// 每张牌的动画片翻牌功能
/// </summary>
public class TurnPokAnimationFunction : MonoBehaviour {
    public enum PlayerType
    {
        Player,
        Guest
    }

    /// <summary>
    /// Suit codes start at 1: fk is 1, het 2, hot 3 and mh 4.
    /// </summary>
    private enum PokerType { fk=1,het,hot,mh };
    public const string PokerResourcePath = "Textures/Poker/";
    /// <summary>
    /// Must be set before any Set call, and cards must reach the index read, up to 5 for the third
    /// Player card.
    /// </summary>
    public baccarat.GameResultNtf result;
    public UITexture Card1;
    public UITexture Card2;
    public UITexture Card3;
    public PlayerType Type;
    
    //重置扑克牌纹理
    public void SetResultCard()
    {
        if (Type == PlayerType.Guest)
        {
            setPokerTexture(Card1, getCardName(result.cards[0] / 100, result.cards[0] % 100));
        }
        else
        {
            setPokerTexture(Card1, getCardName(result.cards[1] / 100, result.cards[1] % 100));
        }
    }
    //第二图动画片
    public void SetResultCardSecond()
    {
        if (Type == PlayerType.Guest)
        {
            setPokerTexture(Card2, getCardName(result.cards[2] / 100, result.cards[2] % 100));
        }
        else
        {
            setPokerTexture(Card2, getCardName(result.cards[3] / 100, result.cards[3] % 100));
        }
    }
    //第三图动画片
    public void SetThirdResultCard()
    {
        if (Type == PlayerType.Guest)
        {
            setPokerTexture(Card3, getCardName(result.cards[4] / 100, result.cards[4] % 100));
        }
        else
        {
            setPokerTexture(Card3, getCardName(result.cards[5] / 100, result.cards[5] % 100));
        }
    }
    /// <summary>
    /// 替换牌面图片
    /// </summary>
    /// <param name="texture"></param>
    /// <param name="cardName"></param>
    private void setPokerTexture(UITexture texture, string cardName)
    {
        // Resources.Load returns null for a missing name, which leaves the texture empty.
        texture.mainTexture = Resources.Load<Texture2D>(PokerResourcePath + cardName);
    }
    /// <summary>
    /// 通过牌面算出图片名
    /// </summary>
    /// <param name="cardtype"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    private string getCardName(int cardtype,int num)
    {
        // Example: code 212 gives suit 2, het, and rank 12, so the name is hetq; code 110 gives
        // fk10. A suit outside 1..4 prints as its number, and a rank above 13 adds nothing after
        // the suit.
        string card = ((PokerType)(cardtype)).ToString();
        if (num <= 10)
        {
            card = card+num;
        }
        else if (num == 11)
        {
            card += "j";
        }
        else if (num == 12)
        {
            card += "q";
        }
        else if (num == 13)
        {
            card += "k";
        }
        return card;
    }
}
