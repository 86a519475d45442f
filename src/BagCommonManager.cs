/*
 * Builds a package item-list request from an item offset, count, tab filter and turning type, then
 * sends it through NetworkAccessFacade; both per-page constants are 4.
 */
using UnityEngine;
using lobby;
using Assets.Scripts.Network.Cmd.Facade;
using Framework;

public class BagCommonManager
{
    public const int ClothItemCountPerPage = 4;
    public const int PropertyItemCountPerPage = 4;


    /// <summary>
    /// Callers pass an item position, not a page index, as beginPos.
    /// </summary>
    public static void SendGetPackageRequestToServer
        (int beginPos, int getItemCount,
         ItemTabType itemType, ItemTabSubType subType, PageTurningType turn_type)
    {
        GetPackageItemListReq req = new GetPackageItemListReq();
        req.type = (int)itemType;
        req.subtype = (int)subType;
        req.beginpos = beginPos;
        req.getitemcount = getItemCount;
        req.turningtype = turn_type;
        Singleton<NetworkAccessFacade>.Instance.SendGetPackageItemListReq(req);
    }
}
