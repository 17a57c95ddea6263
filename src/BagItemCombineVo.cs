/*
 * Config row keyed by ID that holds an ItemID plus Items and ItemNums arrays.
 */
using SolsaVia;

public class BagItemCombineVo : ITabItemWith1Key<int>
{
    public int ID;
    public int ItemID;
    public int[] Items;
    public int[] ItemNums;

    public int GetKey1()
    {
        return this.ID;
    }
}
