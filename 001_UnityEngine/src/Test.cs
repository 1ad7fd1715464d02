/*
 * Spawns two chart prefabs through Addressables and drives them from the keyboard: Q plots five
 * random values into series 0 to 2 of the first chart, W adds one value to each of those series of
 * the second, and E and R clear the first and second. The keys need both loads to have completed
 * and each chart to have at least three series.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;

public class Test : MonoBehaviour
{
    LineChart line1;
    LineChart line2;

    // Start is called before the first frame update
    void Start()
    {
        Addressables.InstantiateAsync("LineChart/LineChartBg").Completed += (obj) =>
        {
            GameObject tmp = obj.Result;
            tmp.transform.SetParent(transform);
            // The first chart is shifted 500 units left in world space so the two charts do not
            // overlap.
            tmp.transform.position = tmp.transform.position - new Vector3(500f, 0, 0);
            line1 = tmp.GetComponentInChildren<LineChart>();
        };
        Addressables.InstantiateAsync("LineChart/LineChartBg").Completed += (obj) =>
        {
            GameObject tmp = obj.Result;
            tmp.transform.SetParent(transform);
            line2 = tmp.GetComponentInChildren<LineChart>();
        };
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
            float[] f1 = new float[5];
            float[] f2 = new float[5];
            float[] f3 = new float[5];
            for (int i = 0; i < f1.Length; i++)
            {
                f1[i] = Random.Range(10f, 400f);
                f2[i] = Random.Range(10f, 400f);
                f3[i] = Random.Range(10f, 400f);
            }
            // Three coroutines run side by side, so the three series grow together, one value per
            // frame each.
            StartCoroutine(line1.PlotLineChart(f1, 0));
            StartCoroutine(line1.PlotLineChart(f2, 1));
            StartCoroutine(line1.PlotLineChart(f3, 2));
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            line2.AddPoint(Random.Range(10f, 400f), 0);
            line2.AddPoint(Random.Range(10f, 400f), 1);
            line2.AddPoint(Random.Range(10f, 400f), 2);
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            line1.ClearLineChart();
        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            line2.ClearLineChart();
        }
    }

}
