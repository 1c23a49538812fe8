"""The settings the vendor-server, mail and upload stand-ins share: stubs/vendor/settings.json, with
STATE_DIR/override.json laid over it while they run (tests and users switch behaviour there). Keys of
"values" are overridden one by one, so an override of one setting leaves the others."""
import json, os

HERE = os.path.dirname(os.path.abspath(__file__))


def settings(state):
    with open(os.path.join(HERE, 'vendor', 'settings.json'), encoding='utf-8') as f:
        s = json.load(f)
    override = os.path.join(state, 'override.json')
    if os.path.exists(override):
        with open(override, encoding='utf-8') as f:
            o = json.load(f)
        s['values'].update(o.pop('values', {}))
        s.update(o)
    return s
