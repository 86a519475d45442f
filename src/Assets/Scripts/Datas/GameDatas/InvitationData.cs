/*
 * One received invitation to a custom table: the table and the time it arrived, as shown text.
 */
namespace Assets.Scripts.Datas.GameDatas
{
    public class InvitationData
    {
        public common.CustomTableInfo TableInfo { get; set; }

        public string Time { get; set; }
    }
}
