/*
 * Builds a static lookup table that maps a style name plus a property key to a sprite name or a
 * setting string, and answers lookups from it. The table is filled lazily, the first time init or
 * getValue runs, and init returns at once after that. Stored and queried keys both pass through
 * getKey, so writers and readers always agree on the composite form. Widgets such as TabButton and
 * TabbedPane call getValue with their styleName field to pick a sprite for each visual state.
 */
using System.Collections.Generic;
public class Style
{
    /// <summary>
    /// Null until the first init. Once it is non-null, later init calls return at once.
    /// </summary>
    private static Dictionary<string, string> dicCss = null;
    /// <summary>
    /// Passed to LanUtil.StringProfile as the middle argument of every composite key. Reads and
    /// writes both go through getKey, so changing this changes every key consistently.
    /// </summary>
    private static string FIX_CLONE = ".";

    /// <summary>
    /// Can be called any number of times; only the first call, made while dicCss is null, builds
    /// the table.
    /// </summary>
    public static void init()
    {
        if (dicCss != null)
            return;
        // The dictionary is assigned before any push, so push sees it non-null and does not
        // re-enter init.
        dicCss = new Dictionary<string, string>();
        // Each state skin (up, down, disabled, over, selectedUp) needs its own entry. A widget
        // asking for a state its style lacks gets a KeyNotFoundException from getValue, so every
        // state a widget reads must be listed here.
        push("Button", "upSkin", "Button_defaultImage");
        push("Button", "downSkin", "Button_pressedImage");
        push("Button", "disabledSkin", "Button_disabledImage");
        push("Button", "overSkin", "Button_defaultImage");
        push("Button", "selectedUpSkin", "Button_pressedImage");
        // Styles that show one sprite in every state still need all five entries, because lookups
        // match the exact key.
        push("Button1", "upSkin", "moneyBtn");
        push("Button1", "downSkin", "moneyBtn");
        push("Button1", "disabledSkin", "moneyBtn");
        push("Button1", "overSkin", "moneyBtn");
        push("Button1", "selectedUpSkin", "moneyBtn");
        push("Button2", "upSkin", "button_small");
        push("Button2", "downSkin", "button_small");
        push("Button2", "disabledSkin", "button_small");
        push("Button2", "overSkin", "button_small");
        push("Button2", "selectedUpSkin", "button_small");
        //左侧边栏按钮
        push("Button3", "upSkin", "button_middle");
        push("Button3", "downSkin", "Button_pressedImage");
        push("Button3", "disabledSkin", "Button_disabledImage");
        push("Button3", "overSkin", "button_middle");
        push("Button3", "selectedUpSkin", "button_middle");

        push("Button4", "upSkin", "Button_pressedImage");
        push("Button4", "downSkin", "Button_pressedImage");
        push("Button4", "disabledSkin", "Button_pressedImage");
        push("Button4", "overSkin", "Button_pressedImage");
        push("Button4", "selectedUpSkin", "Button_pressedImage");

        push("Button_yellow", "upSkin", "btn_yellow_default");
        push("Button_yellow", "downSkin", "btn_yellow_select");
        push("Button_yellow", "disabledSkin", "btn_yellow_enabled");
        push("Button_yellow", "overSkin", "btn_yellow_default");
        push("Button_yellow", "selectedUpSkin", "btn_yellow_select");

        //head icon
        push("ButtonEquip", "upSkin", "chatInput");
        push("ButtonEquip", "downSkin", "chatInput");
        push("ButtonEquip", "disabledSkin", "chatInput");
        push("ButtonEquip", "overSkin", "chatInput");
        push("ButtonEquip", "selectedUpSkin", "chatInput");

        // TabButton
        push("TabButton", "tabUpSkin", "tab_normal");
        push("TabButton", "tabDownSkin", "tab_selected");

        //Login Ui Button
        push("Button_login", "upSkin", "btnBlue_bg");
        push("Button_login", "downSkin", "btnGreen_bg");
        push("Button_login", "disabledSkin", "btnGreen_bg");
        push("Button_login", "overSkin", "btnGreen_bg");
        push("Button_login", "selectedUpSkin", "btnGreen_bg");

        //red
        push("Button_red", "upSkin", "button_bg_red");
        push("Button_red", "downSkin", "button_bg_red");
        push("Button_red", "disabledSkin", "button_bg_red");
        push("Button_red", "overSkin", "button_bg_red");
        push("Button_red", "selectedUpSkin", "button_bg_red");

        // Only selectedUpSkin uses a different sprite here, so the switch changes appearance only
        // while selected.
        push("ButtonSwitch", "upSkin", "buttonListNormal");
        push("ButtonSwitch", "downSkin", "buttonListNormal");
        push("ButtonSwitch", "selectedUpSkin", "buttonListSelected");
        push("ButtonSwitch", "disabledSkin", "buttonListNormal");
        push("ButtonSwitch", "overSkin", "buttonListNormal");

        push("ButtonPetGrowUp", "upSkin", "petPromote");
        push("ButtonPetGrowUp", "downSkin", "petPromotePress");
        push("ButtonPetGrowUp", "selectedUpSkin", "petPromote");
        push("ButtonPetGrowUp", "disabledSkin", "petPromoteDisable");
        push("ButtonPetGrowUp", "overSkin", "petPromote");

        push("ButtonDot", "upSkin", "btnDotNormal");
        push("ButtonDot", "downSkin", "btnDotNormal");
        push("ButtonDot", "selectedUpSkin", "btnDotSelected");
        push("ButtonDot", "disabledSkin", "btnDotNormal");
        push("ButtonDot", "overSkin", "btnDotNormal");

        //任务按钮图片资源
        push("ButtonTask", "upSkin", "task_btn_icon2");
        push("ButtonTask", "downSkin", "task_btn_icon2");
        push("ButtonTask", "selectedUpSkin", "task_btn_icon2");
        push("ButtonTask", "disabledSkin", "task_btn_icon2");
        push("ButtonTask", "overSkin", "task_btn_icon2");

        // PanelCodeImputWin
        push("closeButton", "upSkin", "close_press");
        push("closeButton", "downSkin", "close_press");
        push("closeButton", "overSkin", "close_press");

        //guideSkipBtn
        push("skipButton", "upSkin", "skip1");
        push("skipButton", "downSkin", "skip2");
        push("skipButton", "overSkin", "skip1");


        //label money style
        push("moneyLabel", "gold", "money_3");
        push("moneyLabel", "copper", "money_1");
        push("moneyLabel", "bindgold", "money_2");
        push("moneyLabel", "bindcopper", "money_0");

        // ToggleButton
        push("ToggleButton", "upSkin", "TabbedPane_top_tab_defaultImage");
        push("ToggleButton", "downSkin", "TabbedPane_top_tab_pressedImage");
        push("ToggleButton", "overSkin", "TabbedPane_top_tab_rolloverImage");
        push("ToggleButton", "selectedSkin", "TabbedPane_top_tab_pressedImage");


        // TabbedPane
        push("TabbedPane", "tabGap", "5");
        push("TabbedPane", "contentRoundImage", "defaultBaseboard10");
        push("TabbedPane", "upSkin", "Button_defaultImage");
        push("TabbedPane", "downSkin", "Button_pressedImage");
        push("TabbedPane", "overSkin", "Button_defaultImage");
        push("TabbedPane", "selectedSkin", "Button_pressedImage");

        // CheckBox
        push("CheckBox", "upSkin", "CheckBox_defaultImage");
        push("CheckBox", "downSkin", "CheckBox_pressedImage");
        push("CheckBox", "overSkin", "CheckBox_rolloverImage");
        push("CheckBox", "disabledSkin", "CheckBox_disabledImage");
        push("CheckBox", "selectedUpSkin", "CheckBox_selectedImage");
        push("CheckBox", "selectedDownSkin", "CheckBox_pressedSelectedImage");
        push("CheckBox", "selectedOverSkin", "CheckBox_rolloverSelectedImage");
        push("CheckBox", "selectedDisabledSkin", "CheckBox_disabledSelectedImage");

        // CheckDots
        push("CheckDots", "normal", "btnDotNormal");
        push("CheckDots", "selected", "btnDotSelected");

        // RadioButton
        push("RadioButton", "upSkin", "btnDotNormal");
        push("RadioButton", "selectedUpSkin", "btnDotSelected");

        // ProgressBar
        push("ProgressBar", "trackSkin", "ComboBox_defaultImage");
        push("ProgressBar", "barSkin", "progressBar_fg2");

        //Custom ProgressBar
        push("CustomProgressBarBg", "trackSkin", "customprogressBar_bg1");
        push("CustomProgressBarBg", "barSkin", "progressBar_fg2");

        push("CustomProgressBarBg2", "trackSkin", "customprogressBar_bg2");
        push("CustomProgressBarBg2", "barSkin", "progressBar_vip");

        push("ProgressBarGreen", "trackSkin", "ComboBox_defaultImage");
        push("ProgressBarGreen", "barSkin", "progressBar_fg2");

        push("ProgressBarHp", "trackSkin", "progressBar_bg2");
        push("ProgressBarHp", "barSkin", "progressBar_fg4");

        push("ProgressBarEnergy", "trackSkin", "progressBar_bg2");
        push("ProgressBarEnergy", "barSkin", "progressBar_fg5");

        push("ProgressBarExp", "trackSkin", "progressBar_bg2");
        push("ProgressBarExp", "barSkin", "progressBar_fg6");

        // ProgressBar.FacadeSkin
        push("ProgressBarGreenFac", "FacSkin", "ProgressBarGreen");
        push("ProgressBarRedFac", "FacSkin", "ProgressBarRed");

        // ComboBox
        push("ComboBox", "inputSkin", "ComboBox_defaultImage");
        push("ComboBox", "listSkin", "alert_bg");

        // TextInput
        push("TextInput", "upSkin", "ComboBox_defaultImage");
        push("TextInput", "disabledSkin", "ComboBox_defaultImage");

        // NumberInput
        push("NumberInput", "upSkin", "numberIcon");
        push("NumberInput", "overSkin", "numberIcon");
        push("NumberInput", "downSkin", "numberIcon");

        push("openboxBtn", "upSkin", "openBoxIntroormal");
        push("openboxBtn", "downSkin", "openBoxIntroormal");
        push("openboxBtn", "selectedUpSkin", "openBoxIntroSeleted");
        push("openboxBtn", "disabledSkin", "openBoxIntroormal");
        push("openboxBtn", "overSkin", "openBoxIntroormal");
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException if the same name and key pair is pushed twice, so
    /// each pair may appear only once in init.
    /// </summary>
    private static void push(string name, string key, string val)
    {
        if (dicCss == null)
        {
            init();
        }
        dicCss.Add(getKey(name, key), val);
    }

    /// <summary>
    /// This is the single place where composite keys are formed. An entry is found only when the
    /// exact same name and key strings are given as when it was pushed.
    /// </summary>
    static string getKey(string name, string key)
    {
        return LanUtil.StringProfile(name, FIX_CLONE, key);
    }

    /// <summary>
    /// Builds the table on first use, then indexes it directly, so an unknown pair throws instead
    /// of returning null. For example, getValue("Button", "upSkin") returns "Button_defaultImage",
    /// but getValue("Button", "tabUpSkin") throws.
    /// </summary>
    public static string getValue(string name, string key)
    {
        if (dicCss == null)
            init();
        return dicCss[getKey(name, key)];
    }
}
