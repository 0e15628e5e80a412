/*
 * Holds a props hashtable together with the local time it was created; the empty constructor
 * leaves both at their defaults.
 */
using System;
using System.Collections;

public class DecorationPropsSerializer {

    public DecorationPropsSerializer() { }

    public DecorationPropsSerializer(Hashtable props) {
        this.propsData = props;
        this.appPauseTime = System.DateTime.Now;
    }

    public Hashtable propsData { get; set; }
    public DateTime appPauseTime { get; set; }
}
