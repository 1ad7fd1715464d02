/*
 * Keeps one robot's buff icons in step with buff-change events. UIBuffChange drops events for
 * other robots, then adds, updates, removes or clears RobotBuffItem children according to the
 * event's op code. New items come from one addressable prefab whose handle is loaded once, reused
 * and released in OnDestroy. GetBuffIcon picks each icon name: for certain type ids it builds the
 * name from the first comma-separated value in the buff's parameter string, and for all other ids
 * it looks the name up by type id and level in the buff config. About every tenth of a second,
 * Update clears all items while the login time is not positive or no robot id is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

public class RobotBuffGrid : MonoBehaviour
{
    /// <summary>
    /// Robot id whose events this grid shows; while it is 0, the periodic check clears every item.
    /// </summary>
    int m_id;
    /// <summary>
    /// Items in the order they were added; updates and removals match entries by buff uid.
    /// </summary>
    List<RobotBuffItem> bufflist;
    /// <summary>
    /// Seconds since the last periodic check; DoUpdate resets it.
    /// </summary>
    private float updateTimeSpan;
    /// <summary>
    /// Stays default, and so invalid, until the first visible add; OnDestroy releases it.
    /// </summary>
    private AsyncOperationHandle<GameObject> buffItemHandle;
    // Start is called before the first frame update
    void Start()
    {
        updateTimeSpan = 0.0f;
        // The list is created only here, so UIBuffChange must not run before Start.
        bufflist = new List<RobotBuffItem>();
    }
    /// <summary>
    /// Init and InitId both only set the robot id filter.
    /// </summary>
    public void Init(int _id)
    {
        m_id = _id;
    }
    public void UIBuffChange(UIBuffChangeEvent ev)
    {
        var buff_data = ev.buffdata;
        // Events for any other robot are dropped before op is examined.
        if (ev.robotid != m_id)
        {
            return;
        }
        // op 1 adds an item only when m_visible is 1; a hidden buff gets no item, so later op 2 or
        // op 0 events for its uid find nothing.
        if (ev.op == 1)
        {
            if (ev.buffdata.m_visible == 1)
            {
                // The prefab load starts once and is reused; WaitForCompletion blocks until it
                // finishes, so the first add can hold up the frame.
                if (!buffItemHandle.IsValid())
                {
                    buffItemHandle = Addressables.LoadAssetAsync<GameObject>("ServerUI/BuffItem");
                }
                var buffitem = Instantiate(buffItemHandle.WaitForCompletion());

                buffitem.transform.SetParent(transform);
                var ritem = buffitem.GetComponent<RobotBuffItem>();
                // Uid, type id and level are cast to int, and the icon name is resolved before
                // Init receives it.
                ritem.Init(
                    (int)buff_data.m_uid,
                    (int)buff_data.m_tid,
                    buff_data.m_left_time,
                    buff_data.m_max_time,
                    (int)buff_data.m_level,
                    GetBuffIcon(buff_data)
                );
                bufflist.Add(ritem);
                Debuger.Log(DebugLogEnum.JUDGE, string.Format("添加buffItem：role_uid:{0} , buff_uid:{1} ,buff_tid:{2} param:{3}", m_id, buff_data.m_uid, buff_data.m_tid, buff_data.msg_params));
            }
        }
        else if (ev.op == 2)
        {
            // op 2 updates every item whose id equals the buff uid, because the loop does not stop
            // at the first match; visibility can be switched off here without removing the item.
            for (var i = 0; i < bufflist.Count; i++)
            {
                var r = bufflist[i];
                if (r.id == (int)buff_data.m_uid)
                {
                    r.SetLevel((int)buff_data.m_level);
                    r.SetMaxTime(buff_data.m_max_time);
                    r.SetTime(buff_data.m_left_time);
                    r.SetVisible(buff_data.m_visible == 1);
                    // Each of these type ids gets its icon name from the parameter string in
                    // GetBuffIcon, so the sprite is re-resolved from the new parameters.
                    if (buff_data.m_tid == 1000411 || 
                        buff_data.m_tid == 10011 || 
                        buff_data.m_tid == 100111 || 
                        buff_data.m_tid == 10019 || 
                        buff_data.m_tid == 10024 || 
                        buff_data.m_tid == 10033)
                    {
                        r.ChangeSprite(GetBuffIcon(buff_data));
                    }
                }
            }

        }
        else if (ev.op == 0)
        {
            // op 0 destroys and removes the first item with this uid; the break right after
            // RemoveAt keeps the index loop from stepping over the shifted list.
            for (var i = 0; i < bufflist.Count; i++)
            {
                var r = bufflist[i];
                if (r.id == (int)buff_data.m_uid)
                {
                    r.SetDestroy();
                    bufflist.RemoveAt(i);
                    Debuger.Log(DebugLogEnum.JUDGE, string.Format("移出buffItem：role_uid:{0} , buff_uid:{1} ,buff_tid:{2}", m_id, buff_data.m_uid, buff_data.m_tid));
                    break;
                }
            }
        }
        else if (ev.op == -1)
        {
            // op -1 clears all items; any other op value is ignored.
            Debuger.Log(DebugLogEnum.JUDGE, string.Format("开始清空buffItem {0}", m_id));
            DestroyAllBuff();
        }
    }

    /// <summary>
    /// Same effect as Init.
    /// </summary>
    public void InitId(int _id)
    {
        m_id = _id;
    }
    // Update is called once per frame
    void Update()
    {
        updateTimeSpan += Time.deltaTime;
        // Time accumulates across frames until it passes 0.1 s; at 60 fps that takes 7 frames
        // (about 0.117 s), after which DoUpdate runs and resets the counter.
        if (updateTimeSpan > 0.1f)
        {
            DoUpdate();
        }
    }

    private void DoUpdate()
    {
        updateTimeSpan = 0.0f;
        // The check repeats at every interval, so any item added while the login time is not
        // positive or m_id is 0 is removed at the next check.
        if (App.Instance.app_login_time <= 0 || m_id == 0)
        {
            DestroyAllBuff();
        }
    }

    private void OnDestroy()
    {
        // IsValid skips the release when no visible buff was ever added and the prefab was never
        // loaded.
        if (buffItemHandle.IsValid())
        {
            Addressables.Release(buffItemHandle);
        }
    }

    private void DestroyAllBuff()
    {
        // The completion log line is written only when there was something to clear.
        if (bufflist.Count > 0)
        {
            foreach (var buffitem in bufflist)
            {
                UnityEngine.Object.Destroy(buffitem.gameObject);
            }
            bufflist.Clear();
            Debuger.Log(DebugLogEnum.JUDGE, string.Format("完成清空buffItem {0}", m_id));
        }
    }

    // 获取Buff 图标名字
    // @param curBuff 当前buff信息
    // @return 图标名字
    private string GetBuffIcon(BuffData b)
    {
        // Stays empty when no branch sets a name, for example on missing or out-of-range
        // parameters or when no config entry matches.
        string icon = "";
        
        // For this type id, the first value is truncated to int and must lie in 50..400; for
        // example "120.7,5" gives 120, which is appended to the attack-rune prefix.
        if (b.m_tid == 100161)
        {
            if (b.msg_params == null)
            {
                Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数为空", b.m_tid);
            }
            else
            {
                // Split returns at least one element, so sps[0] exists even when the string has no
                // commas.
                var sps = b.msg_params.Split(',');
                float fp;
                // A failed parse leaves fp at 0, so param becomes 0; that is outside this range,
                // and only the range warning follows.
                if (!float.TryParse(sps[0], out fp))
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数{1}无法转换为整数", b.m_tid, sps[0]);
                }
                var param = (int)fp;
                if (param >= 50 && param <= 400)
                {
                    icon = "rune_2023_attack_" + param;
                }
                else
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数异常:{1}", b.m_tid, fp.ToString());
                }
            }

        }
        else if (b.m_tid == 10017)
        {
            if (b.msg_params == null)
            {
                Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数为空", b.m_tid);
            }
            else
            {
                var sps = b.msg_params.Split(',');
                float fp;
                if (!float.TryParse(sps[0], out fp))
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数{1}无法转换为整数", b.m_tid, sps[0]);
                }
                var param = (int)fp;
                // Accepted range 25..100 for this type id.
                if (param >= 25 && param <= 100)
                {
                    icon = "rune_2023_defense_" + param;
                }
                else
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数异常:{1}", b.m_tid, fp.ToString());
                }
            }

        }
        else if (b.m_tid == 10027)
        {
            if (b.msg_params == null)
            {
                Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数为空", b.m_tid);
            }
            else
            {
                var sps = b.msg_params.Split(',');
                float fp;
                if (!float.TryParse(sps[0], out fp))
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数{1}无法转换为整数", b.m_tid, sps[0]);
                }
                var param = (int)fp;
                // Values 1..4 become the cooling icon suffix unchanged.
                if (param >= 1 && param <= 4)
                {
                    icon = "buff_2022_cool_" + param;
                    Debuger.Warning(DebugLogEnum.JUDGE, " get buff_2022_cool_:{0}", fp.ToString());
                }
                else
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数异常:{1}", b.m_tid, fp.ToString());
                }
            }
        }
        else if (b.m_tid == 10028)
        {
            if (b.msg_params == null)
            {
                Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数为空", b.m_tid);
            }
            else
            {
                var sps = b.msg_params.Split(',');
                float fp;
                if (!float.TryParse(sps[0], out fp))
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数{1}无法转换为整数", b.m_tid, sps[0]);
                }
                var param = (int)fp;
                // A failed parse leaves fp at 0, which lies inside this 0..100 range, so the name
                // ends in 0.
                if (param >= 0 && param <= 100)
                {
                    icon = "debuff_2023_shield_" + param;
                    Debuger.Warning(DebugLogEnum.JUDGE, " get debuff_2023_shield_15:{0}", fp.ToString());
                }
                else
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数异常:{1}", b.m_tid, fp.ToString());
                }
            }
        }
        else if (b.m_tid == 10029)
        {
            if (b.msg_params == null)
            {
                Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数为空", b.m_tid);
            }
            else
            {
                var sps = b.msg_params.Split(',');
                float fp;
                if (!float.TryParse(sps[0], out fp))
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数{1}无法转换为整数", b.m_tid, sps[0]);
                }
                var param = (int)fp;
                // Range 0..10; a failed parse also gives suffix 0 here.
                if (param >= 0 && param <= 10)
                {
                    icon = "buff_2022_chassis_" + param;
                    Debuger.Warning(DebugLogEnum.JUDGE, " get buff_2022_chassis_:{0}", fp.ToString());
                }
                else
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数异常:{1}", b.m_tid, fp.ToString());
                }
            }
        }
        else if (b.m_tid == 10024)
        {
            if (b.msg_params == null)
            {
                Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数为空", b.m_tid);
            }
            else
            {
                var sps = b.msg_params.Split(',');
                float fp;
                if (!float.TryParse(sps[0], out fp))
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数{1}无法转换为整数", b.m_tid, sps[0]);
                }
                // Here the value is a fraction scaled by 100 before truncation: 0.25 gives 25 and
                // 0.5 gives 50, the two ends of the accepted range, while 0.6 gives 60 and is
                // rejected.
                var param = (int)(fp * 100);
                if (param >= 25 && param <= 50)
                {
                    icon = "rune_2023_defense_" + param;
                }
                else
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数异常:{1}", b.m_tid, fp.ToString());
                }
            }
        }
        else if (b.m_tid == 10011 || b.m_tid == 100111)
        {
            if (b.msg_params == null)
            {
                Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数为空", b.m_tid);
            }
            else
            {
                var sps = b.msg_params.Split(',');
                float fp;
                if (!float.TryParse(sps[0], out fp))
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数{1}无法转换为整数", b.m_tid, sps[0]);
                }
                var param = (int)fp;
                // Selects the cooling icon one step above what type 10027 uses for the same value;
                // for example, 2 gives suffix 3.
                if (param >= 1 && param <= 4)
                {
                    icon = "buff_2022_cool_" + (param + 1);
                }
                else
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数异常:{1}", b.m_tid, fp.ToString());
                }
            }
        }
        else if (b.m_tid == 10019)
        {
            if (b.msg_params == null)
            {
                Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数为空", b.m_tid);
            }
            else
            {
                var sps = b.msg_params.Split(',');
                float fp;
                var s = float.TryParse(sps[0], out fp);
                // The parsed value is logged before the success check, so a failed parse logs 0.
                Debuger.Warning("BUFF参数",fp.ToString());
                if (!s)
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数{1}无法转换为整数", b.m_tid, sps[0]);
                }
                
                // Exact float comparisons: parsing "-0.15" gives the same float as the -0.15f
                // literal, so only these five values pick an icon, and a value such as -0.35 gets
                // none.
                if (fp == -0.15f)
                {
                    icon = "debuff_2023_shield_15";
                }
                else if (fp == -0.20f)
                {
                    icon = "debuff_2023_shield_20";
                }
                else if (fp == -0.25f)
                {
                    icon = "debuff_2023_shield_25";
                }
                else if (fp == -0.30f)
                {
                    icon = "debuff_2023_shield_30";
                }
                else if (fp == -0.40f)
                {
                    icon = "debuff_2023_shield_40";
                }
                else
                {
                    Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数异常:{1}", b.m_tid, fp.ToString());
                }
            }
        }
        else  if(b.m_tid == 1000411)
        {
            // Missing, empty or unparsable parameters fall back to 0.1, which gives suffix 10
            // after scaling; there is no range check, so any parsed value forms a name.
            float fp;
            if (b.msg_params == null)
            {
                fp = 0.1f;
            }
            else
            {
                var sps = b.msg_params.Split(',');
                if (sps[0] == "")
                {
                    fp = 0.1f;
                }
                else
                {
                    if (!float.TryParse(sps[0], out fp))
                    {
                        Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数{1}无法转换为整数", b.m_tid, sps[0]);
                        fp = 0.1f;
                    }
                }
            }
            int param = (int)(fp * 100);

            icon = "buff_2020_addhp_" + param;
        }
        else if (b.m_tid == 10033)
        {
            // Defaults to 1 when parameters are missing, empty or not an integer; 1, 2 and 3 pick
            // the attack, defence and move guard icons, and any other value leaves the name empty.
            int param = 1;
            if (b.msg_params == null)
            {
                param = 1;
            }
            else
            {
                var sps = b.msg_params.Split(',');
                if (sps[0] == "")
                {
                    param = 1;
                }
                else
                {
                    if (!int.TryParse(sps[0], out param))
                    {
                        Debuger.Warning(DebugLogEnum.JUDGE, "{0}动态参数{1}无法转换为整数", b.m_tid, sps[0]);
                        param = 1;
                    }
                }
            }

            if (param == 1)
            {
                icon = "buff_guard_attack";
            }
            else if (param == 2)
            {
                icon = "buff_guard_defence";
            }
            else if (param == 3)
            {
                icon = "buff_guard_move";
            }

        }
        else
        {
            // Every other type id is looked up by type id and level together, and the first entry
            // matching both wins.
            foreach (BuffIconData buffIcon in BuffConfig.Instance.buffconfigs)
            {
                if (buffIcon.tid == b.m_tid)
                {
                    if (buffIcon.level == b.m_level)
                    {
                        icon = buffIcon.iconname;
                        break;
                    }
                }
            }
        }
        return icon;
    }
}
