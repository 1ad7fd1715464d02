-- Loaded by path through GSScriptMgr's dostring('score'): sums the points of a list of hits.
local score = {}

function score.total(hits)
    local sum = 0
    for _, points in ipairs(hits) do
        sum = sum + points
    end
    return sum
end

return score
