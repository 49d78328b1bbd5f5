public class VitalityUp
{
}
