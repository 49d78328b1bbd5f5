public class BASE_ARRAY_CARD_TYPE
{
}
