/*
 * Shows splash images one after another, then loads the loader scene. If a logo folder sits beside
 * the data path, the files splash1, splash2 and so on (png, else jpg) are loaded into the images
 * in order. When none are found, defaultSplashes is used. Each splash fades in, fades out after
 * three seconds, and a second later the next one begins. Any key jumps ahead.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;

public class Splasher : MonoBehaviour
{
    public Image[] splash = new Image[3];
    public RectTransform[] splashRect = new RectTransform[3];
    public int defaultSplashes;

    int show;

    float[] splashTarget;

    const float SHOW_TIME = 1;
    const float HIDE_TIME = 3;

    bool isStarted;

    int count = 0;

    IEnumerator Start()
    {
        if (Directory.Exists(Application.dataPath + "/../logo"))
        {
            for (int i = 0; i < splash.Length; i++)
            {
                string pngWay = Application.dataPath + "/../logo/splash" + (i + 1) + ".png";
                string jpgWay = Application.dataPath + "/../logo/splash" + (i + 1) + ".jpg";

                // png is used when both exist; an index with neither file is skipped.
                string curWay = File.Exists(pngWay) ? pngWay : File.Exists(jpgWay) ? jpgWay : string.Empty;
                if (curWay == string.Empty) continue;
                WWW www = new WWW(@"file:///" + curWay);
                yield return www;
                splash[i].sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0), 10);
                splashRect[i].sizeDelta = new Vector2(www.texture.width, www.texture.height);
                // count is the number of images loaded; Update and fShow treat the first count
                // slots as the sequence.
                count++;
            }

            // With no image in the folder the default splashes stay.
            if (count == 0) count = defaultSplashes;
            // splashTarget holds each image's target alpha; the first is set to 1 so it fades in
            // at once.
            splashTarget = new float[count];
            splashTarget[0] = 1;
            Invoke("fHide", HIDE_TIME);
            isStarted = true;
        }
        else
        {
            count = defaultSplashes;
            splashTarget = new float[count];
            splashTarget[0] = 1;
            Invoke("fHide", HIDE_TIME);
            isStarted = true;
        }

    }

    void Update()
    {
        if (!isStarted) return;

        for (int i = 0; i < count; i++)
        {
            // Alpha moves one unit per second toward its target, so a full fade takes about a
            // second; the white tint keeps the image colours.
            splash[i].color = new Color(1, 1, 1, Mathf.MoveTowards(splash[i].color.a, splashTarget[i], Time.deltaTime));
        }

        // Any key fades all splashes and moves on to the next one at once, in place of the
        // pending step.
        if (Input.anyKeyDown)
        {
            CancelInvoke();
            for (int i = 0; i < count; i++)
                splashTarget[i] = 0;
            fShow();
        }
    }

    void fHide()
    {
        for (int i = 0; i < count; i++)
            splashTarget[i] = 0;

        // The next splash starts a second after this fade-out begins.
        Invoke("fShow", SHOW_TIME);
    }

    void fShow()
    {
        show += 1;

        // Example: with 3 splashes, show goes to 1, then 2, and reaching 3 loads the loader scene.
        if (show >= count)
        {
            SceneManager.fLoadScene(Scenes.loader);
        }
        else
        {
            splashTarget[show] = 1;
            Invoke("fHide", HIDE_TIME);
        }
    }
}
