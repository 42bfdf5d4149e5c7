/*
 * Builds an encounter dialog from Encounters.xml. On Start it reads the chosen encounter from the
 * LoadScene component on the object tagged SceneManager, appends that encounter's description to
 * the text and creates one button per option. A click shows the option's outcome, removes the
 * buttons and starts a timer; three seconds later Update hides the panel and sets encounterBegun
 * on the BaseSceneManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class EncounterMessage : MonoBehaviour
{
    public Text text;
    public RectTransform panelTransform;
    public Button baseButton;
    public LoadScene sceneLoader;
    private EncounterDetails details;
    public XmlNode options = new XmlDocument();
    /// <summary>
    /// Keyed by the generated button names "Button0", "Button1" and so on, so each click handler
    /// can look up its own option.
    /// </summary>
    public Dictionary<string, buttonData> dataOfButtons = new Dictionary<string, buttonData>();
    public GameObject sceneManager;
    private bool killForm = false;
    private float curTime = 0;

    // Use this for initialization
    void Start()
    {     
        details = GameObject.FindWithTag("SceneManager").GetComponent<LoadScene>().details;

        XmlDocument xml = new XmlDocument();
        xml.Load(@"Assets/Script Resources/Encounters.xml");
        AddButtons(GetEncounterMessage(xml));
    }

    void Update()
    {
        // curTime is set at the click, so the outcome text stays visible for about three seconds
        // before the panel closes.
        if (killForm && Time.time - curTime > 3)
        {
            this.gameObject.SetActive(false);
            sceneManager.GetComponent<BaseSceneManager>().encounterBegun = true;
        }
    }

    public void ShowSceneWithText(string passedMessage)
    {
        this.gameObject.SetActive(true);
        this.text.text = passedMessage;
    }

    private void AddButtons(XmlNode encounterNode)
    { 
        // The encounter's second child holds the options, and its amnt attribute says how many to
        // read. In each option, the first child is the label, the second is the outcome text and
        // the opId attribute is the code.
        options = encounterNode.ChildNodes[1];
        int amnt = int.Parse(options.Attributes["amnt"].Value);

        for (int i = 0; i < amnt; i++)
        {
            Button btn = Instantiate<Button>(baseButton, panelTransform);
            buttonData bData = new buttonData();
            bData.name = "Button" + i;
            btn.name = bData.name;

            bData.text = options.ChildNodes[i].ChildNodes[0].InnerText;
            btn.GetComponentInChildren<Text>().text = bData.text;

            bData.outcomeText = options.ChildNodes[i].ChildNodes[1].InnerText;
            bData.outcomeCode = int.Parse(options.ChildNodes[i].Attributes["opId"].Value);

            dataOfButtons.Add(bData.name, bData);

            // btn is declared inside the loop, so each lambda captures its own button and passes
            // that button's name.
            btn.onClick.AddListener(() => {
                TaskOnClick(btn.name);
            });
        }
    }

    public struct buttonData
    {
        public string name;
        public string text;
        public string outcomeText;
        public int outcomeCode;
    }

    private XmlNode GetEncounterMessage(XmlDocument xmlDoc)
    {
        XmlNode node = xmlDoc.SelectSingleNode("//encounters/encounterType[@type=\"" + details.type + "\"]");
        int amnt = int.Parse(node.Attributes["count"].Value);
        // enID is one-based: enID 3 selects the third child of the matching encounterType node.
        XmlNode eNode = node.ChildNodes[details.enID - 1];

        this.text.text += eNode.ChildNodes[0].InnerText;

        return eNode;
    }

    void TaskOnClick(string name)
    {
        dataOfButtons.TryGetValue(name, out buttonData bData);
        this.text.text = bData.outcomeText;
        Button[] buttons = this.GetComponentsInChildren<Button>();
        for (int i = buttons.Length - 1; i >= 0; i--)
        {
            Destroy(buttons[i].gameObject);
        }
        killForm = true;
        curTime = Time.time;
    }

}
