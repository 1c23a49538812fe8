"""The settings the vendor-server, mail and upload stand-ins share: stubs/vendor/settings.json, with
STATE_DIR/override.json laid over it while they run (tests and users switch behaviour there). Keys of
"values" are overridden one by one, so an override of one setting leaves the others. The clock
stand-in reads its own key "clock" of override.json."""
import json, os

HERE = os.path.dirname(os.path.abspath(__file__))


def override(state):
    path = os.path.join(state, 'override.json')
    if not os.path.exists(path):
        return {}
    with open(path, encoding='utf-8') as f:
        return json.load(f)


def settings(state):
    with open(os.path.join(HERE, 'vendor', 'settings.json'), encoding='utf-8') as f:
        s = json.load(f)
    o = override(state)
    s['values'].update(o.pop('values', {}))
    s.update(o)
    return s
