//使用贴片绘制区域
using UnityEngine;

public class LineRenderUtils1 : MonoBehaviour {
    GameObject arrow;
    Material arrowMat;
    GameObject line;
    Material lineMat;

    /// <summary>
    /// Needs child objects named Line and Arrow, each with a MeshRenderer. Both materials always
    /// get the same tint.
    /// </summary>
    void Awake() {
        line = transform.Find("Line").gameObject;
        arrowMat = line.GetComponent<MeshRenderer>().material;

        arrow = transform.Find("Arrow").gameObject;
        lineMat = arrow.GetComponent<MeshRenderer>().material;
    }
    /// <summary>
    /// Chooses between snapping and growing. The span is the distance from start to end minus 5
    /// units. If the line is already at least that long, it is placed at full length; otherwise
    /// DrawLine grows it one step. For example, start (0,0,0) and end (20,0,0) give a span of 15: a
    /// line scale of 15 snaps, and 10 grows.
    /// </summary>
    public void SetPosition(Vector3 start, Vector3 end, Color col) {
        Vector3 dir = (end - start).normalized;
        if (line.transform.localScale.x >= Vector3.Distance(end - dir * 5, start))
            UpdateLinePos(start, end, col);
        else DrawLine(start, end, col);
    }
    /// <summary>
    /// Shrinks both parts to zero scale so that later SetPosition calls grow them again from
    /// nothing.
    /// </summary>
    public void ResetLine() {
        line.transform.localScale = Vector3.zero;
        arrow.transform.position = line.transform.position;
        arrow.transform.localScale = Vector3.zero;
    }
    void UpdateLinePos(Vector3 start, Vector3 end, Color col) {
        // When the points are between 4 and 5 units apart, neither branch runs and the parts keep
        // their last state.
        if (Vector3.Distance(start, end) > 5) {
            line.SetActive(true);
            arrow.SetActive(true);
            Vector3 dir = (end - start).normalized;
            // Pointing the right axis along dir and then forcing the x angle to 90 lays the piece
            // flat, aligned with dir.
            line.transform.right = dir;
            line.transform.Rotate(Vector3.right, 90);
            line.transform.localEulerAngles = new Vector3(90, line.transform.localEulerAngles.y, line.transform.localEulerAngles.z);
            // The line's centre is halfway between start and a point just short of end, at a fixed
            // height of 1. Its x scale is the span and its y a fixed width of 5.
            line.transform.position = (end - dir * 1.02f + start) / 2f;
            line.transform.position = new Vector3(line.transform.position.x, 1, line.transform.position.z);
            line.transform.localScale = new Vector3(Vector3.Distance(end - dir * 5, start), 5, 1);
            arrow.transform.right = dir;
            arrow.transform.Rotate(Vector3.right, 90);
            arrow.transform.localEulerAngles = new Vector3(90, arrow.transform.localEulerAngles.y, arrow.transform.localEulerAngles.z);
            // The arrow is centred 2.5 units before end, so its 5-unit size fills the gap left at
            // the tip of the line.
            arrow.transform.position = (end - dir * 5 + end) / 2f;
            arrow.transform.position = new Vector3(arrow.transform.position.x, 1, arrow.transform.position.z);
            arrow.transform.localScale = new Vector3(5, 5, 1);

            arrowMat.SetColor("_TintColor", col);
            lineMat.SetColor("_TintColor", col);
        }
        else if (Vector3.Distance(start, end) < 4) {
            line.SetActive(false);
            arrow.SetActive(false);
        }
    }
    void DrawLine(Vector3 start, Vector3 end, Color col) {
        if (Vector3.Distance(start, end) > 5) {
            line.SetActive(true);
            arrow.SetActive(true);
            Vector3 dir = (end - start).normalized;
            line.transform.right = dir;
            line.transform.Rotate(Vector3.right, 90);
            line.transform.localEulerAngles = new Vector3(90, line.transform.localEulerAngles.y, line.transform.localEulerAngles.z);
            line.transform.position = (end - dir * 1.02f + start) * 0.5f;
            line.transform.position = new Vector3(line.transform.position.x, 1, line.transform.position.z);
            // Each call grows the line by 10% of the span until one more step would overshoot,
            // then snaps it to the full span. For example, a span of 15 adds 1.5 per call, so it
            // takes about ten calls. Width grows by 0.5 per step.
            if (line.transform.localScale.x + Vector3.Distance(end - dir * 5, start) * 0.1f >
                Vector3.Distance(end - dir * 5, start))
                line.transform.localScale = new Vector3(Vector3.Distance(end - dir * 5, start), 5, 1);
            else line.transform.localScale += new Vector3(Vector3.Distance(end - dir * 5, start) * 0.1f, 0.5f, 0.1f);
            arrow.transform.right = dir;
            arrow.transform.Rotate(Vector3.right, 90);
            arrow.transform.localEulerAngles = new Vector3(90, arrow.transform.localEulerAngles.y, arrow.transform.localEulerAngles.z);
            // The arrow sits ahead of the line centre along dir, scaled by the line's growing z,
            // so it moves outward as the line lengthens.
            arrow.transform.position = line.transform.position + dir * line.transform.localScale.z * (Vector3.Distance(start, end) * 0.5f - 2f);
            arrow.transform.position = new Vector3(arrow.transform.position.x, 1, arrow.transform.position.z);
            if (arrow.transform.localScale.x > 5)
                arrow.transform.localScale = new Vector3(5, 5, 1);
            else arrow.transform.localScale += new Vector3(0.5f, 0.5f, 0.1f);
            arrowMat.SetColor("_TintColor", col);
            lineMat.SetColor("_TintColor", col);
        }
        else if (Vector3.Distance(start, end) < 4) {
            line.SetActive(false);
            arrow.SetActive(false);
        }
    }
}
