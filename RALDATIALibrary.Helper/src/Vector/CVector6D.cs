using System;

namespace RALDATIA.Library.Vector
{
    /// <summary>
    /// Vector fixed at six components. The SetRow override below throws on any other length.
    /// </summary>
    public class CVector6D : CVector
    {
        public CVector6D(params Double[] aArgs)
            : base(6, aArgs)
        {
        }

        public CVector6D()
            : base(6)
        {
        }

        protected override CVector CreateEmptyClone()
        {
            return new CVector6D();
        }

        public override void SetRow(Int32 aNRow, Boolean aKeepArgs)
        {
            if (aNRow == 6)
                base.SetRow(aNRow, aKeepArgs);
            else
                throw new Exception("Achtung! Der Setter des Row Setzen versucht, einen ungueltigen Wert in den Vector zu schreiben!");
        }
    }
}
