// Stands in for the LZMA SDK's coder property ids, which the game's SevenZip.ISetCoderProperties names; no caller reads a member.
namespace SevenZip
{
    public enum CoderPropID { }
}
