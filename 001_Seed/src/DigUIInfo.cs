using UnityEngine;

/// <summary>
/// Plain data holders passed to the dig screen.
/// </summary>
public class DigUIInfo {

    public class WorkShow {
        public bool isWork;
        public Vector2 pos = Vector2.zero;
    }

    /// <summary>
    /// A dig slot; petBoxId is the index of the pet working in it.
    /// </summary>
    public class WorkButton {
        public string tip = string.Empty;
        public int workShowId;
        public string workerIcon = string.Empty;
        public string workerBg = string.Empty;
        public int fight;
        public int petBoxId;
        public bool isLock;
    }

    /// <summary>
    /// workBoxId is the slot the pet works in.
    /// </summary>
    public class Pet {
        public string icon = string.Empty;
        public string bg = string.Empty;
        public int fight;
        public bool isWork;
        public int workBoxId;
    }

    public class Reward : PassUIInfo.Item {
    }
}
