/*
 * Displays one buff as an icon, a circular timer ring and a countdown label, each found as a named
 * child. Init must run first: it looks up the Image named circle, the Image named Image and the
 * TMP_Text named cooldown, stores the ids and times, then sets the icon and ring sprite. The grid
 * then changes level, max time, remaining time, visibility and icon. SetTime draws the countdown
 * and ring fill from the stored max time, so SetMaxTime has to come before it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RobotBuffItem : MonoBehaviour
{
    [HideInInspector]
    public int id;
    [HideInInspector]
    public int tid;
    [HideInInspector]
    public int level;
    private Image circle;
    private Image icon;
    private TMP_Text cooldown;

    private float m_time;
    private float max_time;

    /// <summary>
    /// Defaults to false, so a first SetVisible(false) returns without hiding the object, while
    /// SetVisible(true) records the flag and activates it.
    /// </summary>
    private bool visible;
    public void Init(int _id,int _tid,float _time,float _max_time,int _level,string sp)
    {
        InitGameObject();
        m_time = _time;
        max_time = _max_time;
        level = _level;
        id = _id;
        tid = _tid;

        // A null sprite hides the icon child instead of showing an empty image; ChangeSprite
        // follows the same rule.
        Sprite fsp = GetSprite(sp);
        if (fsp != null)
        {
            if (!icon.gameObject.activeSelf)
            {
                icon.gameObject.SetActive(true);
            }
            icon.sprite = fsp;
        }
        else
        {
            if (icon.gameObject.activeSelf)
            {
                icon.gameObject.SetActive(false);
            }
        }

        // These two type ids always get the orange ring. Otherwise a max time of -1 selects green
        // and any other value cyan, while SetTime tests max_time > 0 instead, so a max time of 0
        // starts cyan and turns green on the first SetTime.
        if (_tid == 10019 || _tid == 10025)
        {
            circle.sprite = SpriteManager.Get("buff_2020_cirle_orange");
        }
        else
        {
            if (max_time != -1)
            {
                circle.sprite = SpriteManager.Get("buff_2020_cirle_cyan");
            }
            else
            {
                circle.sprite = SpriteManager.Get("buff_2020_cirle_green");
            }
        }
    }

    // 初始化游戏对象
    // @params null
    private void InitGameObject()
    {
        circle = this.transform.Find("circle").GetComponent<Image>();
        icon = this.transform.Find("Image").GetComponent<Image>();
        cooldown = this.transform.Find("cooldown").GetComponent<TMP_Text>();
    }

    public void ChangeSprite(string sp)
    {
        Sprite fsp = GetSprite(sp);
        if (fsp != null)
        {
            if (!icon.gameObject.activeSelf)
            {
                icon.gameObject.SetActive(true);
            }
            
            icon.sprite = fsp;
        }
        else
        {
            if (icon.gameObject.activeSelf)
            {
                icon.gameObject.SetActive(false);
            }
        }
    }

    // 获取sprite图片
    // @param sp 精灵图片名
    private Sprite GetSprite(string sp)
    {
        Sprite sprite = SpriteManager.Get(sp);
        return sprite;
    }

    // Update is called once per frame
    void Update()
    {
    }

    // 时间设定处理
    // @params _time 时间戳
    public void SetTime(float _time)
    {
        this.m_time = _time;
        if (max_time > 0)
        {
            // With max time 10 and 3.2 s left, the label reads 4s and the ring is 0.32 full; zero
            // or negative remaining time empties the ring.
            cooldown.text = Math.Ceiling(m_time) + "s";
            circle.fillAmount = (m_time <= 0.0f) ? 0 : m_time / max_time;
            // The ring colour is set again on every call, and the two fixed type ids keep their
            // orange ring.
            if (circle.sprite != SpriteManager.Get("buff_2020_cirle_cyan"))
            {
                if (tid != 10019&& tid != 10025)
                {
                    circle.sprite = SpriteManager.Get("buff_2020_cirle_cyan");
                }
            }
        }
        else
        {
            if (circle.sprite != SpriteManager.Get("buff_2020_cirle_green"))
            {
                if (tid != 10019 && tid != 10025)
                {
                    circle.sprite = SpriteManager.Get("buff_2020_cirle_green");
                }

            }
        }
    }

    public void SetMaxTime(float _maxtime)
    {
        max_time = _maxtime;
    }
    // 设定等级处理
    // @params _level 等级
    public void SetLevel(int _level)
    {
        level = _level;
    }

    public void SetVisible(bool _visible)
    {
        if (visible == _visible)
        {
            return;
        }
        visible = _visible;
        if (visible)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void SetDestroy()
    {
        // Destroy takes effect at the end of the frame; the grid removes the item from its list at
        // the same time.
        Destroy(this.gameObject);
    }
}
