/*
 * Creates one notice from the prefab for each AddNotice call, activating the panel first if
 * needed. The notice is parented at the panel's origin at unit scale, and the controller then
 * parses the XML and shows or queues it.
 */
using UnityEngine;

public class NewFunctionPanel : MonoBehaviour
{
    public GameObject prefab;
    public NewFunctionNoticeController control;
    public void AddNotice(string xml)
    {
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
        GameObject go = Instantiate(prefab, transform.position, transform.rotation) as GameObject;
        go.transform.parent = transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        control.SetNewFunctionNotice(go.GetComponent<NewFunctionNotice>());
        control.ParseXmlAndTween(xml);
    }
}
