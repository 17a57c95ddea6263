using UnityEngine.UI;
using SolsaVia;

/// <summary>
/// item holds one SignItem for each day of the sign table.
/// </summary>
public class SignPanel : SXUIBaseView
{
    public Button SignBtn;
    public Button SBBtn;
    public SignItem[] item;
}
