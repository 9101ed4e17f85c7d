
/// <summary>
/// The object placing steps 0 to 14 that the hero runs one by one when a path is entered; the
/// count of names sets CALVILIO_Constants.PartialObjPlacement_MaxStep.
/// </summary>
public enum Object_Placement_Techniques
{
    Step0,
    Step1,
    Step2,
    Step3,
    Step4,
    Step5,
    Step6,
    Step7,
    Step8,
    Step9,
    Step10,
    Step11,
    Step12,
    Step13,
    Step14
}
