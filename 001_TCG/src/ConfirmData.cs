public class ConfirmData
{
}
