//エフェクトの種類
public enum EffectType
{
    EV_Nothing = 0,
    EV_ViewTitle,
    EV_Opening2,
    EV_TutrialDone,
    EV_InvisibleDetailView,
    EV_FloweBase,
    EV_MarutaSaw,
    EV_LetterPen,
    EV_Communitcation,
    EV_FoodComplete,
    EV_StopEffect,
    EV_PurchaseEnd,
    EV_ED_Change,
    EV_ED_FindPeople,
    EV_ED_ChangeTheWorld,
    EV_UPDATE30END,

    /// <summary>
    /// EV_Count follows all sixteen real entries, so its value, 16, counts the effect kinds.
    /// </summary>
    EV_Count
};
