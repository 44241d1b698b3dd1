using System.Runtime.CompilerServices;

// The joint checks are set up through internal constructors and setters (CCalc_EP, the frame-joint
// setters): the program's start, the M-N interaction and the designers build on them.
[assembly: InternalsVisibleTo("App")]
[assembly: InternalsVisibleTo("RALDATIAMNInteraction")]
[assembly: InternalsVisibleTo("CrhsJointDesign")]
