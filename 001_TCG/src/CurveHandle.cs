public class CurveHandle
{
}
