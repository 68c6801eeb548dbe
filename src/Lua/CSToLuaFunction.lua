-- Every function the C# side calls by name. The game's own Lua logic is not part of this code:
-- each function reports what it received through LuaToCSFunction.Log.
local function report(name, ...)
  local parts = { name }
  for i = 1, select("#", ...) do
    local v = select(i, ...)
    if type(v) == "table" and v.x ~= nil then
      v = "(" .. v.x .. ", " .. v.y .. ", " .. v.z .. ")"
    end
    parts[#parts + 1] = tostring(v)
  end
  LuaToCSFunction.Log(table.concat(parts, " "))
end

function ConnectServerCallback(serverType, flag) report("ConnectServerCallback", serverType, flag) end
function SocketDisconnected(serverType) report("SocketDisconnected", serverType) end
function EnterServerListScene() report("EnterServerListScene") end
function CreateWorldMap(mapType) report("CreateWorldMap", mapType) end
function SoldierDieHandler(id, count) report("SoldierDieHandler", id, count) end
function SetMainScaleFinish() report("SetMainScaleFinish") end
function PayMoneySuccess(receipt) report("PayMoneySuccess", receipt) end
function PayMoneyFailed(receipt) report("PayMoneyFailed", receipt) end
function HideCastleMove() report("HideCastleMove") end
function HideMapEnterView(pos) report("HideMapEnterView", pos) end
function UpdateBaseMap() report("UpdateBaseMap") end
function ClickSmallWorldMap(pos) report("ClickSmallWorldMap", pos) end

SocketReceive = SocketReceive or {}
function SocketReceive.OnRecvPacket(serverType, code, childCode, bytes)
  local hex = bytes:gsub(".", function(c) return string.format("%02x", c:byte()) end)
  report("SocketReceive.OnRecvPacket", serverType, code, childCode, hex)
end

BuildingScene = BuildingScene or {}
function BuildingScene.ResetDragingBuildingState() report("BuildingScene.ResetDragingBuildingState") end
