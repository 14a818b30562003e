using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The parental gate before anything that leaves the game: a sum only a grown-up solves. The right
/// answer closes the gate and runs pgc; a wrong one asks a new question.
/// </summary>
public class parental_gates_obj : MonoBehaviour
{
	public string title_str = "";
	public string delivery_to_str = "";
	public parental_gates_callback pgc;

	int answer;

	void Start()
	{
		helper.get_child(gameObject, "title_txt").GetComponent<Text>().text = title_str;
		helper.get_child(gameObject, "delivery_to_txt").GetComponent<Text>().text = delivery_to_str;
		ask();
	}

	/// <summary>
	/// A product of two numbers from 3 to 9, with the right one among three answers.
	/// </summary>
	void ask()
	{
		int a = Random.Range(3, 10);
		int b = Random.Range(3, 10);
		answer = a * b;
		helper.get_child(gameObject, "question_txt").GetComponent<Text>().text = a + " x " + b + " = ?";

		List<int> answers = new List<int>();
		answers.Add(answer);
		while (answers.Count < 3)
		{
			int wrong = answer + Random.Range(-10, 11);
			if (wrong > 0 && !answers.Contains(wrong))
			{
				answers.Insert(Random.Range(0, answers.Count + 1), wrong);
			}
		}

		for (int i = 0; i < answers.Count; i++)
		{
			int value = answers[i];
			GameObject answer_btn = helper.get_child(gameObject, "answer_" + (i + 1));
			helper.get_child(answer_btn, "Text").GetComponent<Text>().text = "" + value;
			answer_btn.GetComponent<Button>().onClick.RemoveAllListeners();
			answer_btn.GetComponent<Button>().onClick.AddListener(() => choose(value));
		}
	}

	void choose(int value)
	{
		game_controller.instance().sound_click();
		if (value != answer)
		{
			ask();
			return;
		}
		Destroy(gameObject);
		pgc();
	}
}
