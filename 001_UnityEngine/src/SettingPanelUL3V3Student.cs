/*
 * Student variant of the 3v3 settings setup. It uses the same config paths, but after Init it
 * hides both the division select and lineup buttons, then loads the punishment file. It hooks the
 * widget's warning, red card and penalty-table handlers to three server UI message IDs and unhooks
 * them on destroy. Update tracks the app's game progress and syncs punishments on every frame.
 */
using JetBrains.Annotations;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SettingPanelUL3V3Student : MonoBehaviour
{
  private SettingPanelWidget SettingPanelWidget;

  private void Start()
  {
    this.SettingPanelWidget = this.GetComponent<SettingPanelWidget>();
    // The paths are in place before Init and before LoardPunishFile reads punishments.
    this.SettingPanelWidget.exceptionSubsFilePath = "Config/MELMETOR3V3ExSubsAll.json";
    this.SettingPanelWidget.exceptionDetailFilePath = "\\Config/MELMETOR3V3ExceptionDetail.csv";
    this.SettingPanelWidget.exSubsSelectFilePath = "\\Config\\MELMETOR3V3ExSubsSelect";
    this.SettingPanelWidget.Init();
    this.SettingPanelWidget.DivisionSelecBtn.gameObject.SetActive(false);
    this.SettingPanelWidget.LineupInformationBtn.gameObject.SetActive(false);
    this.SettingPanelWidget.LoardPunishFile();
    App.Instance.ServerUIAddEvent((ushort) 10133, new System.Action<RecvProtoEvent>(this.SettingPanelWidget.OnWarningNotify));
    App.Instance.ServerUIAddEvent((ushort) 10110, new System.Action<RecvProtoEvent>(this.SettingPanelWidget.OnRedCardNotify));
    App.Instance.ServerUIAddEvent((ushort) 10240, new System.Action<RecvProtoEvent>(this.SettingPanelWidget.OnPenaltyTableInfosAck));
  }

  /// <summary>
  /// Unhooks the three handlers Start added, using the same IDs.
  /// </summary>
  private void OnDestroy()
  {
    App.Instance.RemoveEvent((ushort) 10133, new System.Action<RecvProtoEvent>(this.SettingPanelWidget.OnWarningNotify));
    App.Instance.RemoveEvent((ushort) 10110, new System.Action<RecvProtoEvent>(this.SettingPanelWidget.OnRedCardNotify));
    App.Instance.RemoveEvent((ushort) 10240, new System.Action<RecvProtoEvent>(this.SettingPanelWidget.OnPenaltyTableInfosAck));
  }

  private void Update()
  {
    // When login time is not positive, progress drops to 0, and the change callback is called only
    // if it was not 0 already. Otherwise the callback fires only when the app's progress has
    // changed. For example, a stored 3 with login time 0 becomes 0 and fires once, and the next
    // frame stays quiet.
    if (App.Instance.app_login_time <= 0L)
    {
      if (this.SettingPanelWidget.m_progress != 0)
      {
        this.SettingPanelWidget.m_progress = 0;
        this.SettingPanelWidget.OnPunishmentGameProgressChange();
      }
    }
    else if (App.Instance.progress != this.SettingPanelWidget.m_progress)
    {
      this.SettingPanelWidget.m_progress = App.Instance.progress;
      this.SettingPanelWidget.OnPunishmentGameProgressChange();
    }
    // Runs each frame after progress is reconciled.
    this.SettingPanelWidget.UpdateSyncPunishment();
  }
}
