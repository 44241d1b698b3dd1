/*
 * Read-only view of a joint component's design resistance, initial stiffness and name.
 */
namespace App.JointChecks
{
    internal interface IComponentResistance
    {
        double DesignResistance { get; }
        double InitialStiffness { get; }
        string Name { get; }
    }
}
