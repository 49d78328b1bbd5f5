/*
 * A language picker panel that preselects the toggle for the current global language and shows
 * only the languages allowed by the "show_lan" misc setting. Each toggle's change callback stores
 * its language code in _target. The logout button compares _target with the active language. When
 * they differ, a coroutine applies the new language and then logs out. The back button only
 * destroys the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class TemplateLanguage : TemplateBase
{
    const string SET_WINDOW_PATH = "Prefab/UI/TemplateUI/TemplateSetWindow";

    //EN 
    UIToggle _enTog;

    //CN
    UIToggle _cnTog;

    //FR
    UIToggle _frTog;

    //DE
    UIToggle _deTog;

    //KR
    UIToggle _krTog;

    /// <summary>
    /// Starts as the language active when the panel is built, so pressing logout without picking
    /// another toggle takes the same-language early return.
    /// </summary>
    string _target = Globals.Instance.Language;

	public TemplateLanguage():base(UIDefine.UI_DEPTH.TEMPLATE)
	{
        
	}

	protected override void OnSafeAwake ()
    {
        _enTog = MGUtility.GetCompt<UIToggle>(this.gameObject, "MainWiget/Menu/EN");
        _cnTog = MGUtility.GetCompt<UIToggle>(this.gameObject, "MainWiget/Menu/CN");
        _frTog = MGUtility.GetCompt<UIToggle>(this.gameObject, "MainWiget/Menu/FR");
        _deTog = MGUtility.GetCompt<UIToggle>(this.gameObject, "MainWiget/Menu/DE");
        _krTog = MGUtility.GetCompt<UIToggle>(this.gameObject, "MainWiget/Menu/KR");
    }

	protected override void OnSafeStart ()
    {
        //EN Toggle
        EventDelegate.Add(_enTog.onChange, OnToggleChangedEN);

        //CN Toggle
        EventDelegate.Add(_cnTog.onChange, OnToggleChangedCN);
        //FR Toggle
        EventDelegate.Add(_frTog.onChange, OnToggleChangedFR);
        //DE Toggle
        EventDelegate.Add(_deTog.onChange, OnToggleChangedDE);

        //BackBtn
        RespondButtonClick("MainWiget/BackBtn", Close);

        //LogoutBtn
        RespondButtonClick("MainWiget/LogoutBtn", Logout);

        // All four flags are cleared first so the chain below leaves exactly one set; the match is
        // case-sensitive, e.g. "ZH_CN" selects CN while "zh_cn" or any unknown code falls back to
        // EN.
        _enTog.startsActive = false;
        _cnTog.startsActive = false;
        _frTog.startsActive = false;
        _deTog.startsActive = false;

        if(Globals.Instance.Language.Equals("EN")) {
            _enTog.startsActive = true;
        } else if(Globals.Instance.Language.Equals("ZH_CN")) {
            _cnTog.startsActive = true;
        }
        else  if(Globals.Instance.Language.Equals("FR")){
            _frTog.startsActive = true;
        }
        else if(Globals.Instance.Language.Equals("DE")) {
            _deTog.startsActive = true;
        }else
        {
            _enTog.startsActive = true;
        }


        // Every toggle is hidden first, and only the languages named by the setting are turned
        // back on.
        _enTog.gameObject.SetActive(false);
        _cnTog.gameObject.SetActive(false);
        _frTog.gameObject.SetActive(false);
        _deTog.gameObject.SetActive(false);

        //是否语言可见
        if (StaticData.ms_misc.ContainsKey("show_lan")) {
            //显示使用的语言
            string arr = StaticData.ms_misc["show_lan"];
            // A present but empty value leaves every toggle hidden.
            if (!string.IsNullOrEmpty(arr)) {
                string[] sArray = arr.Split(',');
                for (int i = 0; i < sArray.Length; i++) {
                    // Entries are lowercased, so "EN,ZH_CN" and "en,zh_cn" both match; entries are
                    // not trimmed, and unknown codes are ignored.
                    string lan = sArray[i].ToLower();
                    if(lan == "en") {
                        _enTog.gameObject.SetActive(true);
                    } else if(lan == "zh_cn") {
                        _cnTog.gameObject.SetActive(true);
                    } else if(lan == "fr") {
                        _frTog.gameObject.SetActive(true);
                    } else if (lan == "de") {
                        _deTog.gameObject.SetActive(true);
                    }
                }
            }
        } else {
            // With no "show_lan" key, only EN and CN are offered.
            _enTog.gameObject.SetActive(true);
            _cnTog.gameObject.SetActive(true);
        }
    }

    public override void ReInit()
    {
        // Overrides the depth with a fixed value whenever the panel is reinitialised.
        m_nDepth = 330;
    }

    void OnToggleChangedEN()
    {
        // onChange also fires when a toggle turns off, so only the toggle turning on writes
        // _target; the old selection's deselect cannot overwrite the new code.
        if(_enTog.value)
        {
            _target = "EN";
        }
    }

    void OnToggleChangedCN()
    {
        if (_cnTog.value)
        {
            _target = "ZH_CN";
        }
    }

    void OnToggleChangedFR()
    {
        if (_frTog.value)
        {
            _target = "FR";
        }
    }

    void OnToggleChangedDE()
    {
        if (_deTog.value)
        {
            _target = "DE";
        }
    }

    private void Close(GameObject go)
    {
        Singleton<GameDataManager>.Instance.DestroyObject(this.gameObject);
    }

    private void Logout(GameObject go)
    {
        // Picking the current language does nothing but log a warning.
        if (_target == Globals.Instance.Language)
        {
            Debug.LogWarning("same to target");
            return;
        }

        StartCoroutine(ReLoginSwitchLanguage());
    }

    IEnumerator ReLoginSwitchLanguage()
    {
        // The language is stored before the half-second wait, and the logout call runs after it.
        Globals.Instance.SetLanguage(_target);
        yield return new WaitForSeconds(0.5f);
        Globals.Instance.Logout(false);
    }
}
