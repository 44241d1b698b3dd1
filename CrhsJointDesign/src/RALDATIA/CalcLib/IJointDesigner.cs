namespace RALDATIA.CalcLib
{
    /// <summary>
    /// A designer that generates and verifies candidate joints.
    /// </summary>
    public interface IJointDesigner
    {
        bool IsDesigned { get; }

        void Design ();
    }
}
