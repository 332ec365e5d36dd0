/*
 * Trivia question with its options and answer. The three constructors take three separate options,
 * four separate options, or a ready-made array. optionsArr is filled in every case, but the
 * Option0 to Option3 properties stay null when the array form is used. Option3 is also null in the
 * three-option form.
 */
using UnityEngine;

public class TriviaQstnEntity
{
    private string[] optionsArr;

    private string id;
    private string question;
    private string option0;
    private string option1;
    private string option2;
    private string option3;

    private string answer;
    /// <summary>
    /// Public field set by callers. Nothing in this class reads or changes it.
    /// </summary>
    public int answerStatus;
    public TriviaQstnEntity(string id, string question, string option0, string option1, string option2, string answer)
    {
        this.id = id;
        this.question = question;
        this.option0 = option0;
        this.option1 = option1;
        this.option2 = option2;
        this.answer = answer;

        // The array is built from the parameters, so OptionsArr order matches Option0 to Option2.
        // The answer is a separate string and is not checked against the options.
        this.optionsArr = new string[]{ option0,option1,option2 };
    }

    public TriviaQstnEntity(string id, string question, string option0, string option1, string option2, string option3, string answer)
    {
        this.id = id;
        this.question = question;
        this.option0 = option0;
        this.option1 = option1;
        this.option2 = option2;
        this.option3 = option3;
        this.answer = answer;

        this.optionsArr = new string[] { option0, option1, option2, option3 };
    }

    public TriviaQstnEntity(string id, string question, string[] optionsArr, string answer)
    {
        this.id = id;
        this.question = question;
        // The caller's array is stored as is. Changing it afterwards changes this question's
        // options.
        this.optionsArr = optionsArr;
        this.answer = answer;
    }

    public string[] OptionsArr
    {
        get
        {
            return optionsArr;
        }
    }
    public string Id
    {
        get
        {
            return id;
        }
    }

    public string Question
    {
        get
        {
            return question;
        }
    }

    public string Option0
    {
        get
        {
            return option0;
        }
    }

    public string Option1
    {
        get
        {
            return option1;
        }
    }

    public string Option2
    {
        get
        {
            return option2;
        }
    }

    public string Option3
    {
        get
        {
            return option3;
        }
    }

    public string Answer
    {
        get
        {
            return answer;
        }
    }
}
