/*
 * Loads the "Game" scene asynchronously with activation held back. Each frame, the fill bar eases
 * toward the load progress, and the scene is released once the bar shows 100%.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    private bool isLoading = false;
    public Image loadingSlider; // 进度条滑块
    public Text loadingText;   // 进度文本

    private float targetValue; // 目标值
    private AsyncOperation operation;
    private float loadingSpeed = 1f; // 加载速度

    void Start()
    {
        StartCoroutine(AsyncLoading("Game"));
    }

    void Update()
    {
        UpdateLoading();
    }

    IEnumerator AsyncLoading(string sceneName)
    {
        isLoading = true;
        operation = SceneManager.LoadSceneAsync(sceneName);
        // With activation off, Unity holds progress at 0.9 until activation is allowed. That is
        // why 0.9 is treated as complete below.
        operation.allowSceneActivation = false;
        yield return operation;
    }

    void UpdateLoading()
    {
        if (!isLoading) return;

        targetValue = operation.progress;

        if (operation.progress >= 0.9f)
        {
            //当进度条加载至90%时，合并剩余10%进度条，显示进入等待
            targetValue = 1.0f;
        }
        if (targetValue != loadingSlider.fillAmount)
        {
            // Eases by a fraction deltaTime × speed of the remaining gap: at 0.5 toward 1 with
            // deltaTime 0.02, the bar moves to 0.51.
            loadingSlider.fillAmount = Mathf.Lerp(loadingSlider.fillAmount, targetValue, Time.deltaTime * loadingSpeed);
            // The snap is needed because easing alone would approach the target without reaching
            // it, and the bar would never read 100.
            if (Mathf.Abs(loadingSlider.fillAmount - targetValue) < 0.01f)
            {
                loadingSlider.fillAmount = targetValue;
            }
        }
        loadingText.text = ((int)(loadingSlider.fillAmount * 100)).ToString() + "%";
        // The bar reads 100 only after the snap sets it to exactly 1.0. Then the scene activates
        // and updates stop.
        if (((int)(loadingSlider.fillAmount * 100)) == 100)
        {
            operation.allowSceneActivation = true;
            isLoading = false;
        }
    }
}
