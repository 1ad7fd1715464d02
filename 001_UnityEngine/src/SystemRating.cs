/*
 * Drives a multi-page satisfaction survey panel: the user picks one of two modules, then a 1 to 5
 * rating, then toggles suggestion items and types feedback, and the result is posted as JSON.
 * Pages are switched through CanvasGroup alpha and raycast blocking, and the panel's height is
 * resized at each step. Click handlers write the shared state (module flags, current_rating, the
 * selected suggestions and isUpload). Update reads it every frame to gate the submit button, and
 * the upload coroutine reads it to build the payload. Start must run before Init, which resets
 * everything on each reopening.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class SystemRating : MonoBehaviour
{
    /// <summary>
    /// The three pages (module choice, rating choice, rating details) are switched by alpha plus
    /// blocksRaycasts, so hidden pages stay active but are neither visible nor clickable.
    /// </summary>
    private CanvasGroup FirstPageTip;
    private CanvasGroup ChooseRating;
    private CanvasGroup RatingDetail;
    private GameObject CGRatingThankU;
    //这两个图片是进入页面用的，显示哪个评分选项
    private Image GameEngineCheck;
    private Image JudgeSystemCheck;
    //两个评分Button,点击进入评分下一页ChooseRating.alpha = 1
    private Button GameEngineBtn;
    private Button JudgeSystemBtn;
    //这个用的text代表的是选的什么对象，不同模块分开写
    private TextMeshProUGUI EvaluationModule;
    //评分按键：非常差/差/一般/好/非常好
    private Button TerribleBtn;
    private Button BadBtn;
    private Button NormalBtn;
    private Button GoodBtn;
    private Button ExcellentBtn;
    //关闭窗口
    private Button CloseBtn;
    //提交日志
    private Button CommitLogBtn;
    //提交反馈:是自己的一次评价的反馈，
    private Button CommitAssessmentBtn;
    //槽点的父级
    private GameObject GripePoint;

    private TextMeshProUGUI Tip3;
    private TextMeshProUGUI Placeholder;
    //隐藏提示：请先选择评分
    private GameObject ChooseRatingTip;
    //输入框
    private TMP_InputField targetInputField;
    //输入字数
    private TextMeshProUGUI CharacterCount;
    //“反馈有奖”的*号
    private TextMeshProUGUI FeedbackWithRewardStar;


    /// <summary>
    /// Rating button components in rating order: index 0 is rating 1 (Terrible) through index 4 as
    /// rating 5 (Excellent); SetAllUnchecked relies on that order.
    /// </summary>
    private List<RatingButton> RatingButtons = new List<RatingButton>();
    /// <summary>
    /// Texts of the currently selected suggestion items, in click order and without duplicates
    /// because HandleButtonClick toggles; this same list instance is placed in the upload payload.
    /// </summary>
    private List<string> GripePointText = new List<string>();//记录槽点
    private bool GameEngineChecked;//选择游戏引擎：裁判系统赛事引擎
    private bool JudgeSystemChecked;//选择游戏引擎：裁判系统机载端
    /// <summary>
    /// 0 means no rating chosen yet; the rating buttons set 1 to 5.
    /// </summary>
    private int current_rating;//记录选择的星级
    /// <summary>
    /// Set only by the log button and read once the server has answered, to decide whether the
    /// returned uuid is queued.
    /// </summary>
    private bool isUpload;//是否提交日志
    private string current_uuid = "";
    void Start()
    {
        
        // Every path below must exist in the hierarchy, otherwise Find returns null and the
        // GetComponent call throws; ThankU is looked up on the parent, as a sibling of this panel.
        CGRatingThankU = transform.parent.Find("ThankU").gameObject;
        FirstPageTip = transform.Find("FirstPageTip").GetComponent<CanvasGroup>();
        ChooseRating = transform.Find("ChooseRating").GetComponent<CanvasGroup>();
        RatingDetail = transform.Find("RatingDetail").GetComponent<CanvasGroup>();
       
        GameEngineCheck = transform.Find("GameEngineBtn/GameEngineCheck").GetComponent<Image>();
        JudgeSystemCheck = transform.Find("JudgeSystemBtn/JudgeSystemCheck").GetComponent<Image>();
        EvaluationModule = transform.Find("ChooseRating/Tip2").GetComponent<TextMeshProUGUI>();
        ChooseRatingTip = transform.Find("ChooseRating/ConfirmTip").gameObject;

        GameEngineBtn = transform.Find("GameEngineBtn/Button").GetComponent<Button>();
        JudgeSystemBtn = transform.Find("JudgeSystemBtn/Button").GetComponent<Button>();

        GameEngineBtn.onClick.AddListener(OnGameEngineBtn);
        JudgeSystemBtn.onClick.AddListener(OnJudgeSystemBtn);

        TerribleBtn = transform.Find("ChooseRating/Terrible").GetComponent<Button>();
        BadBtn = transform.Find("ChooseRating/Bad").GetComponent<Button>();
        NormalBtn = transform.Find("ChooseRating/Average").GetComponent<Button>();
        GoodBtn = transform.Find("ChooseRating/Satisfied").GetComponent<Button>();
        ExcellentBtn = transform.Find("ChooseRating/Excellent").GetComponent<Button>();

        //点击接口
        CommitLogBtn = transform.Find("RatingDetail/CommitLog").GetComponent<Button>();
        CommitAssessmentBtn = transform.Find("RatingDetail/CommitAssessment").GetComponent<Button>();
        GripePoint = transform.Find("RatingDetail/GripePoint").gameObject;
        
        Tip3 = transform.Find("RatingDetail/Tip3").GetComponent<TextMeshProUGUI>();
        Placeholder = transform.Find("RatingDetail/InputField/Text Area/Placeholder").GetComponent<TextMeshProUGUI>();
        targetInputField = transform.Find("RatingDetail/InputField").GetComponent<TMP_InputField>();
        CharacterCount = transform.Find("RatingDetail/CharacterCount").GetComponent<TextMeshProUGUI>();
        FeedbackWithRewardStar = transform.Find("RatingDetail/Tip4*").GetComponent<TextMeshProUGUI>();

        CloseBtn = transform.Find("Close").GetComponent<Button>();
        CloseBtn.onClick.AddListener(OnHideRating);

        RatingButtons = new List<RatingButton>();
        TerribleBtn.onClick.AddListener(OnTerribleBtn);
        BadBtn.onClick.AddListener(OnBadBtn);
        NormalBtn.onClick.AddListener(OnNormalBtn);
        GoodBtn.onClick.AddListener(OnGoodBtn);
        ExcellentBtn.onClick.AddListener(OnExcellentBtn);

        // Added in the same order as the ratings so that list index i belongs to rating i + 1.
        RatingButtons.Add(transform.Find("ChooseRating/Terrible").GetComponent<RatingButton>());
        RatingButtons.Add(transform.Find("ChooseRating/Bad").GetComponent<RatingButton>());
        RatingButtons.Add(transform.Find("ChooseRating/Average").GetComponent<RatingButton>());
        RatingButtons.Add(transform.Find("ChooseRating/Satisfied").GetComponent<RatingButton>());
        RatingButtons.Add(transform.Find("ChooseRating/Excellent").GetComponent<RatingButton>());

        
        CommitLogBtn.onClick.AddListener(OnCommitLogBtn);
        CommitAssessmentBtn.onClick.AddListener(OnCommitAssessmentBtn);

        GripePointText = new List<string>();

        GameEngineChecked = false;
        JudgeSystemChecked = false;
        GameEngineCheck.sprite = SpriteManager.Get("UFS_Uncheck");
        JudgeSystemCheck.sprite = SpriteManager.Get("UFS_Uncheck");
        // Start shows only the module-choice page at 377 by 244; unlike Init it leaves
        // RatingDetail as the scene set it.
        FirstPageTip.alpha = 1;
        FirstPageTip.blocksRaycasts = true;
        ChooseRating.alpha = 0;
        ChooseRating.blocksRaycasts = false;
        SetRectTransform(377, 244);
    }

    /// <summary>
    /// 每次打开后都要调用的初始化函数
    /// </summary>
    public void Init()
    {
        // Init must be called after Start has cached the references, since every step below uses
        // them. It returns the panel to the first page with both module flags cleared, rating 0,
        // suggestions and text emptied and the log choice off.
        if (GripePointText!=null|| GripePointText.Count>0 )
        {
            GripePointText.Clear();
        }
        GameEngineChecked = false;
        JudgeSystemChecked = false;
        GameEngineCheck.sprite = SpriteManager.Get("UFS_Uncheck");
        JudgeSystemCheck.sprite = SpriteManager.Get("UFS_Uncheck");
        FirstPageTip.alpha = 1;
        FirstPageTip.blocksRaycasts = true;
        ChooseRating.alpha = 0;
        ChooseRating.blocksRaycasts = false;
        RatingDetail.alpha = 0;
        RatingDetail.blocksRaycasts = false;
        SetRectTransform(377, 244);
        current_rating = 0;

        // With current_rating 0 every rating button is shown unchecked.
        SetAllUnchecked();

        // Update recomputes CommitAssessmentBtn.interactable every frame, so this value only holds
        // until the next frame; CommitLogBtn keeps its value until the log button is clicked.
        CommitAssessmentBtn.interactable = true;
        CommitLogBtn.interactable = true;
        isUpload = false;
        targetInputField.text="";


    }
    private void OnCommitLogBtn()
    {
        // Only records that logs should follow and locks the button until the next Init; the uuid
        // needed for the log entry arrives later in UploadJsonData.
        Debuger.Log("UFS","提交日志");
        CommitLogBtn.interactable = false;
        isUpload = true;
    }
    private void OnCommitAssessmentBtn()
    {
        // Hiding through the CanvasGroup instead of SetActive(false) keeps the GameObject active,
        // which the coroutine started here needs in order to keep running until the server
        // answers.
        StartCoroutine(UploadJsonData());
        GetComponent<CanvasGroup>().alpha = 0;
        GetComponent<CanvasGroup>().blocksRaycasts = false;
        CommitAssessmentBtn.interactable = false;
    }

    private IEnumerator UploadJsonData()
    {
        // Builds the survey from the current state: module flags, current_rating as an index into
        // GripePointItemText.Rating and RatingTip, the selected suggestions and the typed text.
        FeedbackData dData = new FeedbackData
        {
            version = App.Instance.ServerUIVersion, //赛事引擎当前版本
            metakey = App.Instance.brirerelUserInfo.cookie_key //后台用户id，cookie中获取
        };

        SatisfactionSurvey satisfactionSurvey = new SatisfactionSurvey
        {
            Title = "你对裁判系统的使用体验满意吗?"
        };

        AspectSelection aspectSelection = new AspectSelection
        {
            Question = "请选择评价哪方面",
            Options = new List<Option>
            {
                new Option { Text = "裁判系统赛事引擎(选手端/服务器/裁判端)" ,Selected =GameEngineChecked  },
                new Option { Text = "裁判系统机载端(主控/电管/图传等模块)" ,Selected =JudgeSystemChecked  }
            }
        };

        // Whenever the engine flag is false the on-board question text is used, including the case
        // where neither module was chosen.
        EngineEvaluation engineEvaluation = new EngineEvaluation
        {
            Question = GameEngineChecked ? "请对“裁判系统赛事引擎(选手端/服务器/裁判端)”进行评价" : "请对“裁判系统机载端(主控/电管/图传等模块)”进行评价",
            Rating = GripePointItemText.Rating[current_rating],
            RatingsAvailable = GripePointItemText.Rating
        };

        ImprovementSuggestions improvementSuggestions = new ImprovementSuggestions
        {
            Question = GripePointItemText.RatingTip[current_rating],
            SelectedSuggestions = GripePointText,
            AvailableSuggestions = GetAvailableSuggestions()
        };

        Feedback feedback = new Feedback
        {
            Title = "反馈有奖",
            Description = "None",
            Text = targetInputField.text
        };

        satisfactionSurvey.AspectSelection = aspectSelection;
        satisfactionSurvey.EngineEvaluation = engineEvaluation;
        satisfactionSurvey.ImprovementSuggestions = improvementSuggestions;
        satisfactionSurvey.Feedback = feedback;

        dData.satisfaction_survey = satisfactionSurvey;

        var payload = new
        {
            data = dData
        };
        //转成 JSON
        string jsonPayload = Newtonsoft.Json.JsonConvert.SerializeObject(payload, Newtonsoft.Json.Formatting.Indented,
            new Newtonsoft.Json.JsonSerializerSettings
            {
                NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore,
                ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver()
            });

        using UnityWebRequest request = new UnityWebRequest("https://feedback.example/api/upload_feedback", "POST");
        // The using declaration disposes the request when the coroutine finishes. The body is the
        // UTF-8 bytes of the JSON, and the response is buffered so its text can be read after the
        // yield.
        byte[] bodyRaw = Encoding.UTF8.GetBytes(jsonPayload);
        request.uploadHandler = new UploadHandlerRaw(bodyRaw);
        request.downloadHandler = new DownloadHandlerBuffer();
        request.SetRequestHeader("Content-Type", "application/json");

        // 发送上传 Json 数据请求
       yield return request.SendWebRequest();

        // Success excludes connection and HTTP protocol errors; the body is then parsed for the
        // uuid even when no log upload was requested.
        if (request.result == UnityWebRequest.Result.Success)
        {
            Debuger.Log("UFS", "UFS 评价上传成功: " );

            //获取uuid，用于上传日志
            ApiResponse responses = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse>(request.downloadHandler.text);

            // Only when the log button was pressed is the uuid kept and an entry carrying it
            // appended to App.Instance.ufs_upload_log, tying the log to this feedback entry.
            if (isUpload)
            {
                current_uuid = responses.uuid;

                Debuger.Log("UFS", $"uuid：{current_uuid}");


                UploadFileDataInfo info = new UploadFileDataInfo
                {
                    Uuid = current_uuid
                };
                App.Instance.ufs_upload_log.Add(info);//上传log的时候，就开始上传
            }
            CGRatingThankU.GetComponent<RatingThankU>().Show();
            GetComponent<CanvasGroup>().alpha = 0;
            GetComponent<CanvasGroup>().blocksRaycasts = false;
        }
        else
        {
            Debuger.Error("UFS","上传失败: " + request.error);
            // Failure is only logged: the user still sees the thank-you panel and the survey is
            // hidden exactly as on success, and nothing is retried here.
            CGRatingThankU.GetComponent<RatingThankU>().Show();
            GetComponent<CanvasGroup>().alpha = 0;
            GetComponent<CanvasGroup>().blocksRaycasts = false;
        }
    }

    /// <summary>
    /// 根据选择的评分，返回可选的槽点
    /// </summary>
    /// <returns></returns>
    List<string> GetAvailableSuggestions()
    {
        // Maps module and rating to a key in GripePointItemText.GripePointAll: ratings 1 and 2
        // give the Bad list, 3 the Normal list, 4 and 5 the Good list. Example: the on-board
        // module with rating 3 returns the JudgeSyetemNormalOpion entry. Rating 0 or no chosen
        // module returns null.
        if (GameEngineChecked)
        {
            if (current_rating == 1 || current_rating== 2)
            {
                return GripePointItemText.GripePointAll["GameEngineBadOpion"];
            }
            else if (current_rating == 3)
            {
                return GripePointItemText.GripePointAll["GameEngineNormalOpion"];
            }
            else if (current_rating == 4 || current_rating == 5)
            {
                return  GripePointItemText.GripePointAll["GameEngineGoodOpion"];
            }
            else
            {
                return null;
            }
        }
        else if (JudgeSystemChecked)
        {
            if (current_rating == 1 || current_rating == 2)
            {
                return GripePointItemText.GripePointAll["JudgeSyetemBadOpion"];
            }
            else if (current_rating == 3)
            {
                return GripePointItemText.GripePointAll["JudgeSyetemNormalOpion"];
            }
            else if (current_rating == 4 || current_rating == 5)
            {
                return GripePointItemText.GripePointAll["JudgeSyetemGoodOpion"];
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    private void OnHideRating()
    {
        // Only hides the panel; all state is kept until Init is called on the next opening.
        gameObject.GetComponent<CanvasGroup>().alpha = 0;
        gameObject.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    /// <summary>
    /// 通过选择不同的评分，可以获得不同的槽点选项
    /// </summary>
    public void SetGripePointItemText()
    {
        // First sets the header, reward star and placeholder by rating band, then rebuilds one
        // clickable item per suggestion text. The star is set for ratings 1 to 3 and cleared
        // otherwise, including rating 0, and Update reads it to decide whether typed text is
        // required. With no module chosen, the items are not rebuilt.
        if (current_rating == 1 || current_rating == 2)
        {
            Tip3.text = "“不满意，我要吐槽”";
            FeedbackWithRewardStar.text = "*";

            Placeholder.text = "请描述你在什么场景下遇到了什么问题并详细说明问题出现前进行了什么操作";
            
        }
        else if (current_rating == 3)
        {
            Tip3.text = "“一般，以下方面可以做得更好”";
            FeedbackWithRewardStar.text = "*";
            Placeholder.text = "请描述你在什么场景下遇到了什么问题并详细说明问题出现前进行了什么操作";
        }
        else
        {
            Tip3.text = "“体验很棒，我想点赞”";
            FeedbackWithRewardStar.text = "";
            Placeholder.text = "你的反馈将帮助我们做得更好～";
              
        }

        if (GameEngineChecked)
        {
            // Clearing first destroys the old items, empties the selection and resets the layout,
            // so changing rating or module always discards earlier choices.
            ClearGripePointItem();

            if (current_rating == 1 || current_rating == 2)
            {
                for (int i = 0; i < GripePointItemText.GameEngineBadOpion.Count; i++)
                {
                    GameObject buttonItem = AbInstantiate("UFS/GripePointItem", GripePoint.transform);
                    buttonItem.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = GripePointItemText.GameEngineBadOpion[i];

                    // 获取 Button 组件
                    Button buttonComponent = buttonItem.GetComponent<Button>();
                    // 给 Button 绑定点击事件
                    string currentText = GripePointItemText.GameEngineBadOpion[i]; // 获取当前文本，用于在点击事件中引用
                    // The lambda captures the per-iteration copies currentText and buttonItem, so
                    // each item toggles its own text; capturing the loop variable i would give
                    // every lambda the value i has after the loop ends.
                    buttonComponent.onClick.AddListener(() => HandleButtonClick(currentText, buttonItem));
                }
            }
            else if (current_rating == 3)
            {
                for (int i = 0; i < GripePointItemText.GameEngineNormalOpion.Count; i++)
                {
                    GameObject buttonItem = AbInstantiate("UFS/GripePointItem", GripePoint.transform);
                    buttonItem.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = GripePointItemText.GameEngineNormalOpion[i];

                    Button buttonComponent = buttonItem.GetComponent<Button>();
                    string currentText = GripePointItemText.GameEngineNormalOpion[i]; // 获取当前文本，用于在点击事件中引用
                    buttonComponent.onClick.AddListener(() => HandleButtonClick(currentText, buttonItem));
                }
            }
            else if (current_rating == 4 || current_rating == 5)
            {
                for (int i = 0; i < GripePointItemText.GameEngineGoodOpion.Count; i++)
                {
                    GameObject buttonItem = AbInstantiate("UFS/GripePointItem", GripePoint.transform);
                    buttonItem.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = GripePointItemText.GameEngineGoodOpion[i];

                    Button buttonComponent = buttonItem.GetComponent<Button>();
                    string currentText = GripePointItemText.GameEngineGoodOpion[i]; // 获取当前文本，用于在点击事件中引用
                    buttonComponent.onClick.AddListener(() => HandleButtonClick(currentText, buttonItem));
                }
            }
        }
        else if (JudgeSystemChecked)
        {
            // Same rebuild as the engine branch, reading the JudgeSyetem lists instead.
            ClearGripePointItem();
            if (current_rating == 1 || current_rating == 2)
            {
                for (int i = 0; i < GripePointItemText.JudgeSyetemBadOpion.Count; i++)
                {
                    GameObject buttonItem = AbInstantiate("UFS/GripePointItem", GripePoint.transform);
                    buttonItem.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = GripePointItemText.JudgeSyetemBadOpion[i];

                    Button buttonComponent = buttonItem.GetComponent<Button>();
                    string currentText = GripePointItemText.JudgeSyetemBadOpion[i]; // 获取当前文本，用于在点击事件中引用
                    buttonComponent.onClick.AddListener(() => HandleButtonClick(currentText, buttonItem));
                }
            }
            else if (current_rating == 3)
            {
                for (int i = 0; i < GripePointItemText.JudgeSyetemNormalOpion.Count; i++)
                {
                    GameObject buttonItem = AbInstantiate("UFS/GripePointItem", GripePoint.transform);
                    buttonItem.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = GripePointItemText.JudgeSyetemNormalOpion[i];

                    Button buttonComponent = buttonItem.GetComponent<Button>();
                    string currentText = GripePointItemText.JudgeSyetemNormalOpion[i]; // 获取当前文本，用于在点击事件中引用
                    buttonComponent.onClick.AddListener(() => HandleButtonClick(currentText, buttonItem));
                }
            }
            else if (current_rating == 4 || current_rating == 5)
            {
                for (int i = 0; i < GripePointItemText.JudgeSyetemGoodOpion.Count; i++)
                {
                    GameObject buttonItem = AbInstantiate("UFS/GripePointItem", GripePoint.transform);
                    buttonItem.transform.Find("Text").GetComponent<TextMeshProUGUI>().text = GripePointItemText.JudgeSyetemGoodOpion[i];

                    Button buttonComponent = buttonItem.GetComponent<Button>();
                    string currentText = GripePointItemText.JudgeSyetemGoodOpion[i]; // 获取当前文本，用于在点击事件中引用
                    buttonComponent.onClick.AddListener(() => HandleButtonClick(currentText, buttonItem));
                }
            }
        }
    }
    private void HandleButtonClick(string v,GameObject item)
    {
        // Toggles v in the selection and swaps the item's sprite between ufs_normal and ufs_hover.
        // The layout then depends on the whole selection: if any of three particular suggestion
        // texts is selected, the panel becomes 808 high, the log button appears and the submit
        // button moves to y −748; otherwise it is 756 and −696. Example: selecting one of those
        // items and then deselecting it returns to 756.
        if (GripePointText.Contains(v))
        {
            item.GetComponent<Image>().sprite = SpriteManager.Get("ufs_normal");
            GripePointText.Remove(v);
            //判断
            if (GripePointText.Contains("功能有bug") || GripePointText.Contains("连接很不稳定")|| GripePointText.Contains("连接基本稳定"))
            {
                SetRectTransform(377, 808);
                CommitLogBtn.gameObject.SetActive(true);
                SetAnchoredPosition(CommitAssessmentBtn.gameObject, 20, -748f);
                return;
            }
            else
            {
                SetRectTransform(377, 756);
                CommitLogBtn.gameObject.SetActive(false);
                SetAnchoredPosition(CommitAssessmentBtn.gameObject, 20, -696f);
                return;
            }
        }
        else
        {
            item.GetComponent<Image>().sprite = SpriteManager.Get("ufs_hover");
            GripePointText.Add(v);
            if (GripePointText.Contains("功能有bug") || GripePointText.Contains("连接很不稳定")|| GripePointText.Contains("连接基本稳定"))
            {
                SetRectTransform(377, 808);
                CommitLogBtn.gameObject.SetActive(true);
                SetAnchoredPosition(CommitAssessmentBtn.gameObject, 20, -748f);
                return;
            }
            else
            {
                SetRectTransform(377, 756);
                CommitLogBtn.gameObject.SetActive(false);
                SetAnchoredPosition(CommitAssessmentBtn.gameObject, 20, -696f);
                return;
            }
        }
    }
    //基于地址加载资源
    private Dictionary<string, GameObject> loadedPrefabs = new Dictionary<string, GameObject>();
    private GameObject AbInstantiate(string prefabName, Transform parent)
    {
        // Each address is loaded synchronously once with WaitForCompletion and cached, so later
        // items of the same prefab reuse the loaded asset; the cache is released in OnDestroy.
        if (!loadedPrefabs.TryGetValue(prefabName, out GameObject prefab))
        {
            prefab = UnityEngine.AddressableAssets.Addressables.LoadAssetAsync<GameObject>(prefabName).WaitForCompletion();
            loadedPrefabs[prefabName] = prefab;
        }
        var obj = GameObject.Instantiate(prefab);
        // SetParent with one argument keeps the instance's world position, rotation and scale
        // instead of taking the prefab's local values under the parent.
        obj.transform.SetParent(parent);
        return obj;
    }
    private void OnDestroy()
    {
        // Releases each asset loaded by AbInstantiate once, matching its single load; the
        // instances created from them are not tracked here.
        foreach (GameObject prefab in loadedPrefabs.Values)
        {
            UnityEngine.AddressableAssets.Addressables.Release(prefab);
        }
        loadedPrefabs.Clear();
    }
    public void ClearGripePointItem()
    {
        // Destroy takes effect at the end of the frame, so the child list does not change during
        // this loop and the old items remain until the frame ends.
        foreach (Transform child in GripePoint.transform)
        {
            GameObject.Destroy(child.gameObject);
        }
        // Resets to the no-log layout: 756 high with the submit button at y −696.
        GripePointText.Clear();
        SetRectTransform(377, 756);
        CommitLogBtn.gameObject.SetActive(false);
        SetAnchoredPosition(CommitAssessmentBtn.gameObject, 20, -696f);
    }
    /// <summary>
    /// 点击了每个评分按钮后，底下出现评价内容
    /// </summary>
    /// <param name="index"></param>
    private void OnRatingBtn(int index)
    {
        //重置按钮
        SetAllUnchecked();
        // All buttons were reset above so only the clicked one shows as checked; index 1 to 5
        // matches the order of RatingButtons.
        switch (index)
        {
            case 1:
                TerribleBtn.GetComponent<RatingButton>().SetChecked(index);
                break;
            case 2:
                BadBtn.GetComponent<RatingButton>().SetChecked(index);
                break;
            case 3:
                NormalBtn.GetComponent<RatingButton>().SetChecked(index);
                break;
            case 4:
                GoodBtn.GetComponent<RatingButton>().SetChecked(index);
                break;
            case 5:
                ExcellentBtn.GetComponent<RatingButton>().SetChecked(index);
                break;
            default:
                break;
        }
        // Must be stored before SetGripePointItemText, which picks texts and items from it.
        current_rating = index;
        SetGripePointItemText();
        //点击完，出现评价内容
        RatingDetail.alpha = 1;
        RatingDetail.blocksRaycasts = true;
        ChooseRatingTip.SetActive(false);

        SetRectTransform(377, 756);
        CommitLogBtn.gameObject.SetActive(false);
    }

    private void OnTerribleBtn()
    {
        OnRatingBtn(1);
    }
    private void OnBadBtn()
    {
        OnRatingBtn(2);
    }
    private void OnNormalBtn()
    {
        OnRatingBtn(3);
    }
    private void OnGoodBtn()
    {
        OnRatingBtn(4);
    }
    private void OnExcellentBtn()
    {
        OnRatingBtn(5);
    }
    private void SetAllUnchecked()
    {
        // Passes i + 1 so each button receives its rating number, 1 to 5.
        for (int i = 0; i < RatingButtons.Count; i++)
        {
            RatingButtons[i].SetUnchecked(i + 1);
        }
    }
    private void OnGameEngineBtn()
    {
        // Marks the engine module and shows the rating page. If the details page is already
        // visible (alpha 1), the suggestions are rebuilt for this module at height 756; otherwise
        // the panel is 412 high for the rating page alone.
        GameEngineCheck.sprite = SpriteManager.Get("UFS_Check");
        JudgeSystemCheck.sprite = SpriteManager.Get("UFS_Uncheck");
        GameEngineChecked = true;
        JudgeSystemChecked = false;
        FirstPageTip.alpha = 0;
        FirstPageTip.blocksRaycasts = false;
        ChooseRating.alpha = 1;
        ChooseRating.blocksRaycasts = true;

        EvaluationModule.text = "请对“裁判系统赛事引擎（选手端/服务器/裁判端）”进行评价";
        if (RatingDetail.alpha == 1)
        {
            SetGripePointItemText();
            SetRectTransform(377, 756);
        }
        else
        {
            SetRectTransform(377, 412);
        }
    }
    private void OnJudgeSystemBtn()
    {
        GameEngineCheck.sprite = SpriteManager.Get("UFS_Uncheck");
        JudgeSystemCheck.sprite = SpriteManager.Get("UFS_Check");
        GameEngineChecked = false;
        JudgeSystemChecked = true;
        // Same flow as OnGameEngineBtn for the on-board module; the 412 set here is overridden
        // below when the details page is showing.
        SetRectTransform(377, 412);
        FirstPageTip.alpha = 0;
        FirstPageTip.blocksRaycasts = false;
        ChooseRating.alpha = 1;
        ChooseRating.blocksRaycasts = true;
        EvaluationModule.text = "请对“裁判系统机载端（主控/电管/图传等模块）”进行评价";
        if (RatingDetail.alpha == 1)
        {
            SetGripePointItemText();
            SetRectTransform(377, 756);

        }
        else
        {
            SetRectTransform(377, 412);
        }
    }

   
    void Update()
    {
        // Runs every frame to keep the submit button in step with the state. It is disabled when
        // no suggestion is selected, or when the text is empty while the reward star is shown
        // (ratings 1 to 3). Example: rating 4, one suggestion and no text gives enabled; rating 2,
        // one suggestion and no text gives disabled. The counter dims to 0.15 alpha while the
        // field is empty.
        bool canshubu = true;
        if (targetInputField.text.Length == 0)
        {
            if (FeedbackWithRewardStar.text.Contains("*"))
            {
                canshubu = false;
            }
            CharacterCount.color = new Color(1, 1, 1, 0.15f);

        }
        else
        {
            CharacterCount.color = new Color(1, 1, 1, 1);

        }
        if (GripePointText.Count <= 0)
        {
            canshubu = false;
        }
        CommitAssessmentBtn.interactable = canshubu;
        // The counter only displays the length against 200; nothing here limits the input.
        CharacterCount.text = targetInputField.text.Length.ToString() + "/200";
    }
    /// <summary>
    /// 改变界面大小
    /// </summary>
    /// <param name="width"></param>
    /// <param name="height"></param>
    private void SetRectTransform(int width, int height)
    {
        // Only the size changes; where the extra height goes depends on the pivot and anchors.
        // Heights used: 244 for the first page, 412 with ratings, 756 with details, 808 with the
        // log button.
        RectTransform rectTransform = GetComponent<RectTransform>();
        Vector2 sizeDelta = rectTransform.sizeDelta;
        sizeDelta.x = width;
        sizeDelta.y = height;
        rectTransform.sizeDelta = sizeDelta;
    }

    private void SetAnchoredPosition(GameObject item,float pos_x, float pos_y)
    {
        RectTransform pos = item.GetComponent<RectTransform>();

        // Positions the item relative to its anchors; used to move the submit button when the log
        // button appears or disappears.
        pos.anchoredPosition = new Vector2(pos_x, pos_y);
    }




}
