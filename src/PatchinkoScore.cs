/*
 * Tracks the pachinko score and its fill bar. IncrementScore adds to both and plays a sound, and
 * each Update shows the score as text and colours the bar by band. The score is a static field, so
 * every instance shares it.
 */
using UnityEngine;

public class PatchinkoScore : MonoBehaviour
{
    public static float _patchinkoScore = 0;
    public ParticleSystem[] aParticleSystem;
    public TextMesh text;
    public ColorEnum currentColor;

    public UnityEngine.UI.Image _barraCarga;
    public enum ColorEnum
    {
        Init,
        Green,
        Yellow,
        Orange,
        Red
    }

    public float patchinkoScore
    {
        get
        {
            return _patchinkoScore;
        }
        set
        {
            _patchinkoScore = value;
        }
    }

    void Start()
    {
        ResetBar();
    }

    void Update()
    {
        text.text = _patchinkoScore.ToString();
        FixColorBar();
    }

    void FixColorBar()
    {
        // Bands: below 0.4 is green, 0.4 to 0.7 yellow, 0.7 to 0.95 orange, and 0.95 and above
        // red. Each colour is applied once on entry, and entering yellow, orange or red plays
        // particle system 0, 1 or 2. Trace: one BigScore and one LittleScore hit give about 0.3,
        // which stays green.
        if (_patchinkoScore < 0.4 && currentColor != ColorEnum.Green)
        {
            _barraCarga.color = new Color32(94, 233, 100, 222);
            currentColor = ColorEnum.Green;
        }

        else if (_patchinkoScore >= 0.4 && _patchinkoScore < 0.7 && currentColor != ColorEnum.Yellow)
        {
            _barraCarga.color = new Color32(255, 255, 0, 222);
            aParticleSystem[0].GetComponent<ParticleSystem>().Play();
            currentColor = ColorEnum.Yellow;
        }

        else if (_patchinkoScore >= 0.7 && _patchinkoScore < 0.95 && currentColor != ColorEnum.Orange)
        {
            _barraCarga.color = new Color32(255, 165, 59, 222);
            aParticleSystem[1].GetComponent<ParticleSystem>().Play();
            currentColor = ColorEnum.Orange;
        }

        else if (_patchinkoScore >= 0.95 && currentColor != ColorEnum.Red)
        {
            _barraCarga.color = new Color32(255, 80, 72, 222);
            aParticleSystem[2].GetComponent<ParticleSystem>().Play();
            currentColor = ColorEnum.Red;
        }
    }

    public void IncrementScore(float increment)
    {
        GetComponent<AudioSource>().Play();
        // The Image keeps fillAmount between 0 and 1, while the score itself can grow past 1.
        _barraCarga.fillAmount += increment;
        _patchinkoScore += increment;
    }

    public void ResetBar()
    {
        _barraCarga.fillAmount = 0;
        _patchinkoScore = 0;
    }



}
