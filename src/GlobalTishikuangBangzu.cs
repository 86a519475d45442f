/*
 * Stores the last pair of counts passed to AddZuanshiAndliQuanNeedCount, overwriting earlier ones;
 * IsNeedToShowAlert returns true when either count is positive.
 */
using Framework;

public class GlobalTishikuangBangzu : Singleton<GlobalTishikuangBangzu>
{
    public int needZuanshiNum { get; private set; }
    public int needLiquanNum { get; private set; }

    public GlobalTishikuangBangzu()
    {
    }

    public void AddZuanshiAndliQuanNeedCount(int zuanshi ,int liquan)
    {
        this.needZuanshiNum = zuanshi;
        this.needLiquanNum = liquan;
    }

    public bool IsNeedToShowAlert()
    {
        return (needZuanshiNum > 0) || (needLiquanNum > 0);
    }
}
