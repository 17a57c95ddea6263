/*
 * Config row for one bag item, keyed by ID, with flags and linked IDs for using, showing,
 * combining, decomposing and stacking. Clone builds a copy with fresh arrays, so changing the
 * copy's arrays leaves the source untouched.
 */
using SolsaVia;
using System.Collections.Generic;

public class BagItemVo : ITabItemWith1Key<int>
{
    public int ID;
    public string IconUrl;

    public bool IsUse;
    public string[] UseTarget;

    public bool IsShow;
    public string ShowUrl;

    public bool IsCanCombine;
    public int CombineItemID;

    public bool IsCanDecompose;
    public int DecomposeItemID;

    public bool IsPile;
    public int NumPile;

    public string Sound;
    public string CustomPrefab;
    public string[] Triggers;

    public int GetKey1()
    {
        return ID;
    }

    public BagItemVo Clone()
    {
        BagItemVo vo = new BagItemVo();
        vo.ID = ID;
        vo.IconUrl = IconUrl;

        vo.IsUse = IsUse;
        // UseTarget must be non-null here, while Triggers below may be null and is then left null
        // in the copy.
        vo.UseTarget = new string[UseTarget.Length];
        UseTarget.CopyTo(vo.UseTarget, 0);

        vo.IsShow = IsShow;
        vo.ShowUrl = ShowUrl;

        vo.IsCanCombine = IsCanCombine;
        vo.CombineItemID = CombineItemID;

        vo.IsCanDecompose = IsCanDecompose;
        vo.DecomposeItemID = DecomposeItemID;

        vo.IsPile = IsPile;
        vo.NumPile = NumPile;

        vo.Sound = Sound;
        vo.CustomPrefab = CustomPrefab;

        if (Triggers != null)
        {
            vo.Triggers = new string[Triggers.Length];
            Triggers.CopyTo(vo.Triggers, 0);
        }

        return vo;
    }
}
