public class ReturnCardData
{
}
