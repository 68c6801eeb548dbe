/*
 * Declares LuaProtoBuffer as an empty internal class with no members.
 */
using LuaInterface;
using Bow.Modle;

namespace Assets.Scripts.Network
{
	class LuaProtoBuffer
	{
    }
}
