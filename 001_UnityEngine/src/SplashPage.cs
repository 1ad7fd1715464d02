/*
 * Runs the loading screen and sends the app to its next page. Start calls InitUI, which finds the
 * tip text and progress image. In the school-game model, InitUI moves to the user login page and
 * sets the match type from GameSubType 1, 2 or 3. In any other model it moves to match selection.
 * UpdataAsset separately starts a coroutine that initializes Addressables, checks for catalog
 * updates, applies them and downloads each updated locator's content, appending progress to the
 * tip text. Every exit path releases the handles the coroutine holds.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;

/// <summary>
/// 加载页面
/// </summary>
public class SplashPage : MonoBehaviour
{
    TextMeshProUGUI tip;
    Image progress;

    private void Start()
    {
        InitUI();
    }

    void InitUI()
    {
        tip = gameObject.transform.Find("tip").GetComponent<TextMeshProUGUI>();
        progress = gameObject.transform.Find("progress").GetComponent<Image>();

        // Only Check4Update overwrites or extends this text afterwards.
        tip.text = "正在检查更新";

        if (MatchConfig.Instance.GameModel == (int)GameModelEnum.SchoolGame)
        {
            App.Instance.SetState(eAppState.UserLoginPage);
            // A GameSubType other than 1, 2 or 3 leaves App's game type fields as they were.
            if (MatchConfig.Instance.GameSubType == 1)
            {
                // These values match the "MELMETOR3V3Student" case of SelectMatchPage's enter-room
                // handler. Subtypes 2 and 3 likewise match their Student cases there.
                App.Instance.GameType = GameTypeEnum.MELMETOR3V3STUDENT;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CompetitionVersion;
                App.Instance.GameTypeStr = "MELMETOR3V3Student";
                PlayerPrefs.SetString("GameType", "MELMETOR3V3Student");
                App.Instance.RobotWithBaseIDList = new List<int> { 1, 3, 7, 101, 103, 107 };
                App.Instance.RobotIDList = new List<int> { 1, 3, 7, 101, 103, 107 };
                App.Instance.RobotWithClientIDList = new List<int> { 1, 3, 7, 101, 103, 107 };
            }
            else if (MatchConfig.Instance.GameSubType == 2)
            {
                App.Instance.GameType = GameTypeEnum.MELMETOR1V1STUDENT;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CompetitionVersion;
                App.Instance.GameTypeStr = "MELMETOR1V1Student";
                PlayerPrefs.SetString("GameType", "MELMETOR1V1Student");

                App.Instance.RobotWithBaseIDList = new List<int> { 3, 103 };
                App.Instance.RobotIDList = new List<int> { 3, 103 };
                App.Instance.RobotWithClientIDList = new List<int> { 3, 103 };
            }
            else if (MatchConfig.Instance.GameSubType == 3)
            {
                App.Instance.GameType = GameTypeEnum.MELMETOR1V1SAPPERSTUDENT;
                App.Instance.GameTypeVersion = GameTypeVersionEnum.CompetitionVersion;
                App.Instance.GameTypeStr = "MELMETOR1V1SAPPERStudent";
                PlayerPrefs.SetString("GameType", "MELMETOR1V1SAPPERStudent");

                App.Instance.RobotWithBaseIDList = new List<int> { 2 };
                App.Instance.RobotIDList = new List<int> { 2 };
                App.Instance.RobotWithClientIDList = new List<int> { 2 };
            }
        }
        else
        {
            App.Instance.SetState(eAppState.SelectMatch);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Not called from Start. The coroutine runs on this MonoBehaviour, so it stops if the object
    /// is disabled or destroyed.
    /// </summary>
    public void UpdataAsset()
    {
        StartCoroutine(Check4Update());
    }
    /// <summary>
    /// 资源检测
    /// </summary>
    /// <returns></returns>
    private IEnumerator Check4Update()
    {
        // Catalog checks run only after Addressables initialization has finished.
        var checkInitHandle = Addressables.InitializeAsync();
        yield return checkInitHandle;
        // With autoRelease set to false, checkHandle.Result stays readable, and the handle is
        // released by hand on every exit path.
        var checkHandle = Addressables.CheckForCatalogUpdates(false);
        yield return checkHandle;


        if (checkHandle.Status == AsyncOperationStatus.Succeeded)
        {
            var catalogs = checkHandle.Result;
            // A non-empty list of catalog ids means there are updates to apply. Otherwise the
            // no-update branch below runs.
            if (catalogs != null && catalogs.Count > 0)
            {
                Debug.Log($"download catalogs start");
                var updateHandle = Addressables.UpdateCatalogs(catalogs, false);
                yield return updateHandle;
                Debug.Log($"download finished");
                // Early exits release every handle still held, because the final release at the
                // end of the method is skipped by yield break.
                if (updateHandle.Status != AsyncOperationStatus.Succeeded)
                {
                    Debug.LogErrorFormat("Update Catalog Error\n {0}", updateHandle.OperationException);
                    Addressables.Release(updateHandle);
                    Addressables.Release(checkHandle);
                    yield break;
                }
                var locators = updateHandle.Result;
                foreach (var locator in locators)
                {
                    // Collects all keys of the updated locator into one list, which is used for
                    // both the size query and the download.
                    List<object> keys = new List<object>();
                    keys.AddRange(locator.Keys);
                    var sizeHandle = Addressables.GetDownloadSizeAsync(keys);
                    yield return sizeHandle;
                    if (sizeHandle.Status != AsyncOperationStatus.Succeeded)
                    {
                        Debug.LogErrorFormat("GetDownloadSizeAsync Error \n {0}", sizeHandle.OperationException);
                        Addressables.Release(sizeHandle);
                        Addressables.Release(updateHandle);
                        Addressables.Release(checkHandle);
                        yield break;
                    }
                    var size = sizeHandle.Result;
                    // Released as soon as its result has been read.
                    Addressables.Release(sizeHandle);
                    tip.text += "\ndownload size: " + size.ToString();

                    Debug.LogFormat("download size: {0}", size);

                    // A size of 0 means nothing needs downloading for these keys, so the download
                    // step is skipped.
                    if (size > 0)
                    {
                        var downloadHandle = Addressables.DownloadDependenciesAsync((object)keys, false);
                        // Polls once per frame. Each pass appends another progress line, so the
                        // tip text grows by one line per frame while the download runs.
                        while (!downloadHandle.IsDone)
                        {
                            if (downloadHandle.Status == AsyncOperationStatus.Failed)
                            {
                                Debug.LogErrorFormat("DownloadDependenciesAsync Error\n {0}", downloadHandle.OperationException);
                                Addressables.Release(downloadHandle);
                                Addressables.Release(updateHandle);
                                Addressables.Release(checkHandle);
                                yield break;
                            }
                            // Percent is a fraction between 0 and 1, not a value out of 100.
                            float percentage = downloadHandle.GetDownloadStatus().Percent;
                            Debug.Log(string.Format("已下载：{0}", percentage));
                            tip.text += string.Format("\n已下载：{0}", percentage);
                            yield return null;
                        }
                        if (downloadHandle.Status == AsyncOperationStatus.Succeeded)
                        {
                            Debug.Log("下载完毕！");
                            tip.text += "\n下载完毕";
                        }
                        // Released whether the download succeeded or not.
                        Addressables.Release(downloadHandle);
                    }
                }
                // After a successful update, this branch changes no app state. Only the no-update
                // branch moves to Login.
                Addressables.Release(updateHandle);
            }
            else
            {
                tip.text = "没有检测到更新";
                Debuger.Log(DebugLogEnum.COMMON, "没有更新，直接跳转");
                // Waits three seconds so the message stays visible, then moves to Login.
                yield return new WaitForSeconds(3);
                App.Instance.SetState(eAppState.Login);
            }
        }
        else
        {
            // A failed check shows the same message but does not change the app state.
            tip.text = "没有检测到更新";
            yield return new WaitForSeconds(3);
        }
        // Reached on both the update and no-update paths. Every other path has already released
        // this handle before yield break.
        Addressables.Release(checkHandle);
    }
}
