/*
 * Carries two integer type codes; CThread stops its loop when both are 1.
 */
namespace Framework.OSAbstract
{
    public class CMsgBase
    {
        public CMsgBase(int maintype, int subtype)
        {
            MainType = maintype;
            SubType = subtype;
        }

        public int MainType { get; set; }

        public int SubType { get; set; }
    }
}
