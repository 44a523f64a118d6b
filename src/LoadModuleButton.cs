/*
 * On start, adds a click listener to this object's UI Button that loads the scene named in
 * sceneName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LoadModuleButton : MonoBehaviour
{
    public string sceneName;

    private void Start()
    {
        Button btn = GetComponent<Button>();
        btn.onClick.AddListener(TaskOnClick);
    }

    private void TaskOnClick()
    {
        SceneManager.LoadScene(sceneName);
    }
}
