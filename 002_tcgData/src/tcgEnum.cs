// The config classes open this namespace with "using tcgEnum;". No enum in it is used by the tables
// or their callers, so it is declared here without members to let that directive resolve.
namespace tcgEnum
{
}
