-- The Lua side's entry. The game's own Lua logic is not part of this code: each function reports
-- what it received through LuaToCSFunction.Log.
require "CSToLuaFunction"

function Main()
  LuaToCSFunction.Log("Main")
  LuaToCSFunction.HideHotUpgradeView()
end

function ConnectMainServerCallback(serverType, flag)
  LuaToCSFunction.Log("ConnectMainServerCallback " .. tostring(serverType) .. " " .. tostring(flag))
end
