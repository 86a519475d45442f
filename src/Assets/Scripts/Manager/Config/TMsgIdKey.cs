/*
 * Composite key of a message id and an error id, compared by value so it can serve as a key in
 * hash-based collections.
 */
namespace Assets.Scripts.Manager.Config
{
    public class TMsgIdKey
    {
        public TMsgIdKey() { }

        public int Msgid { get; set; }

        public int Errorid { get; set; }

        public override int GetHashCode()
        {
            // Int32.GetHashCode returns the value itself, so (3, 5) and (5, 3) both hash to 8;
            // Equals still tells them apart.
            return Msgid.GetHashCode() + Errorid;
        }

        public override bool Equals(object obj)
        {
            if (null == obj)
            {
                return false;
            }
            if (this == obj)
            {
                return true;
            }
            // Exact type check, so a subclass instance never equals a TMsgIdKey.
            if (typeof(TMsgIdKey) != obj.GetType())
            {
                return false;
            }
            TMsgIdKey tmpKey = obj as TMsgIdKey;
            return (tmpKey.Msgid == Msgid) && (tmpKey.Errorid == Errorid);
        }
    }
}
