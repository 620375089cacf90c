/*
 * Moves the object to a height set by value and sizes two particle effects to match. value is
 * clamped to 0..width, the y position becomes start + value, and both effects get an x scale of
 * 2·sqrt(value·(width − value))/width, which peaks at 1 in the middle. With width 100, value 50
 * gives scale 1 and y 10, and value 20 gives scale 0.8. OnEnable hides both effects only at the
 * two ends; Update also hides them above width − 3, for example at 98.
 */
using UnityEngine;

public class ZhanJiFire : MonoBehaviour
{
    public ParticleSystem part1;
    public ParticleSystem part2;
    public float          value;
    public float          start = -40;
    public float          width = 100;
	// Use this for initialization
    void OnEnable()
    {
        value = Mathf.Max(0, value);
        value = Mathf.Min(width, value);

        if (value == 0 || value == width)
        {
            part1.gameObject.SetActive(false);
            part2.gameObject.SetActive(false);
        }
        else
        {
            part1.gameObject.SetActive(true);
            part2.gameObject.SetActive(true);

        }
        this.transform.localPosition = new Vector3(transform.localPosition.x, start + value, transform.localPosition.z);
        part1.transform.localScale = new Vector3(Mathf.Sqrt(value * (width - value)) / width * 2, 1, 1);
        part2.transform.localScale = new Vector3(Mathf.Sqrt(value * (width - value)) / width * 2, 1, 1);
	}

	// Update is called once per frame
    
    void Update()
    {
        value = Mathf.Max(0, value);
        value = Mathf.Min(width, value);

        if (value == 0 || value > width - 3)
        {
            part1.gameObject.SetActive(false);
            part2.gameObject.SetActive(false);
        }
        else
        {
            part1.gameObject.SetActive(true);
            part2.gameObject.SetActive(true);
            
        }
        this.transform.localPosition =new Vector3(transform.localPosition.x,start + value,transform.localPosition.z);
        part1.transform.localScale = new Vector3(Mathf.Sqrt(value * (width - value)) / width * 2,1,1);
        part2.transform.localScale = new Vector3(Mathf.Sqrt(value * (width - value)) / width * 2,1,1);
	}
}
