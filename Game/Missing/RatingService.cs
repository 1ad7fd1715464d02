using System.Collections.Generic;
using TMPro;
using UnityEngine;

// The satisfaction survey SystemRating posts to the rating service as JSON (camel-case names), and its answer.
public class FeedbackData
{
    public string version;
    public string metakey;
    public SatisfactionSurvey satisfaction_survey;
}

public class SatisfactionSurvey
{
    public string Title;
    public AspectSelection AspectSelection;
    public EngineEvaluation EngineEvaluation;
    public ImprovementSuggestions ImprovementSuggestions;
    public Feedback Feedback;
}

public class AspectSelection
{
    public string Question;
    public List<Option> Options;
}

public class Option
{
    public string Text;
    public bool Selected;
}

public class EngineEvaluation
{
    public string Question;
    public string Rating;
    public List<string> RatingsAvailable;
}

public class ImprovementSuggestions
{
    public string Question;
    public List<string> SelectedSuggestions;
    public List<string> AvailableSuggestions;
}

public class Feedback
{
    public string Title;
    public string Description;
    public string Text;
}

public class ApiResponse
{
    public string uuid;
}

// Texts of the survey, indexed by the rating 1-5 (0 = none chosen). Rating names follow SystemRating's comment
// (非常差/差/一般/好/非常好) and the prompts its Tip3 shows; no file gives the gripe options, so those lists are empty.
public static class GripePointItemText
{
    public static List<string> Rating = new List<string> { "", "非常差", "差", "一般", "好", "非常好" };

    public static List<string> RatingTip = new List<string>
    {
        "", "不满意，我要吐槽", "不满意，我要吐槽", "一般，以下方面可以做得更好", "体验很棒，我想点赞", "体验很棒，我想点赞"
    };

    public static List<string> GameEngineBadOpion = new List<string>();
    public static List<string> GameEngineNormalOpion = new List<string>();
    public static List<string> GameEngineGoodOpion = new List<string>();
    public static List<string> JudgeSyetemBadOpion = new List<string>();
    public static List<string> JudgeSyetemNormalOpion = new List<string>();
    public static List<string> JudgeSyetemGoodOpion = new List<string>();

    public static Dictionary<string, List<string>> GripePointAll = new Dictionary<string, List<string>>
    {
        { "GameEngineBadOpion", GameEngineBadOpion },
        { "GameEngineNormalOpion", GameEngineNormalOpion },
        { "GameEngineGoodOpion", GameEngineGoodOpion },
        { "JudgeSyetemBadOpion", JudgeSyetemBadOpion },
        { "JudgeSyetemNormalOpion", JudgeSyetemNormalOpion },
        { "JudgeSyetemGoodOpion", JudgeSyetemGoodOpion },
    };
}

// One of SystemRating's five rating buttons; it keeps whether it is the chosen rating, and its label shows the rating's name
// (GripePointItemText.Rating) while it is.
public class RatingButton : MonoBehaviour
{
    public bool isChecked;

    public void SetChecked(int rating)
    {
        isChecked = true;
        GetComponentInChildren<TextMeshProUGUI>(true).text = GripePointItemText.Rating[rating];
    }

    public void SetUnchecked(int rating)
    {
        isChecked = false;
        GetComponentInChildren<TextMeshProUGUI>(true).text = "";
    }
}

// The thank-you page shown after the survey is sent.
public class RatingThankU : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }
}
