-- The room's script, loaded by Room.Init through dostring('room'): keeps the players the server
-- creates (event 10014), logs the GM orders judges send (packet 10064) and answers web queries
-- (event 10016) from what it keeps.
local room = { players = {}, gm_orders = {} }

-- The server hands text over as gb2312 bytes in base64 (Common.CSharpStr_to_LuaStr).
local b64 = 'ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/'
local function decode(s)
    local bits = s:gsub('[^%w%+/]', ''):gsub('.', function(c)
        local v, r = b64:find(c, 1, true) - 1, ''
        for i = 5, 0, -1 do r = r .. ((v >> i) & 1) end
        return r
    end)
    bits = bits:sub(1, #bits - #bits % 8)
    return (bits:gsub('%d%d%d%d%d%d%d%d', function(byte) return string.char(tonumber(byte, 2)) end))
end

-- A log line goes back the same way: the log service decodes it.
local function encode(s)
    return ((s:gsub('.', function(c)
        local r, byte = '', c:byte()
        for i = 7, 0, -1 do r = r .. ((byte >> i) & 1) end
        return r
    end) .. '0000'):gsub('%d%d?%d?%d?%d?%d?', function(bits)
        if #bits < 6 then return '' end
        local v = tonumber(bits, 2)
        return b64:sub(v + 1, v + 1)
    end) .. ({ '', '==', '=' })[#s % 3 + 1])
end

function room.Init(script_obj_id)
    CSAPI_ScriptMgr_ListenEvent(script_obj_id, 10014)
    CSAPI_ScriptMgr_ListenEvent(script_obj_id, 10016)
end

function room.Scene_ProcessEvent(event_id, pars)
    if event_id == 10014 then
        room.players[pars.uid] = { tid = pars.tid, teamid = pars.teamid, account = decode(pars.account) }
    elseif event_id == 10016 then
        local command = decode(pars.command)
        if command == '/api/query' then
            local count = 0
            for _ in pairs(room.players) do count = count + 1 end
            CSAPI_WebQuery_SetResult(pars.requestId, string.format('{"players":%d,"gm_orders":%d,"last_gm_order":"%s"}',
                count, #room.gm_orders, room.gm_orders[#room.gm_orders] or ''))
        else
            CSAPI_WebQuery_SetResult(pars.requestId, string.format('{"error":"unknown command","command":"%s"}', command))
        end
    end
end

function room.Scene_ProcessPacket(packet)
    if packet.protoID == 10064 then
        CSAPI_ByteBuffer_Read_Byte(packet.body)
        local order = CSAPI_ByteBuffer_Read_String(packet.body, 128):match('^[^\0]*')
        table.insert(room.gm_orders, order)
        CSAPI_Common_Log_Pro(7, 4, 0, 1, encode('GM order from ' .. tostring(packet.uid) .. ': ' .. order), 1)
    end
end

return room
